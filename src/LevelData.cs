using System.Collections;
using System.Xml;

public class LevelData
{
    public ArrayList itemList = new ArrayList();

    /// <summary>
    /// Reads the level's items: each child element of the root is one item.
    /// </summary>
    public void initList(XmlDocument doc)
    {
        foreach (XmlNode node in doc.DocumentElement.ChildNodes)
        {
            if (node is XmlElement)
            {
                itemList.Add(node);
            }
        }
    }
}
