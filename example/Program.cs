// Starts the game: builds the scene, runs two seconds of frames, then takes one typed command a line.
Scene.Build();
Scene.Frames(2);
string line;
while ((line = System.Console.ReadLine()) != null)
{
    Scene.Command(line);
}
