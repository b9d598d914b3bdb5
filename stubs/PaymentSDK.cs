// Stand-in for the payment SDK (billing, gifts and share). It answers unpaid, as its native side
// does when nothing was paid: doCharge sends payFail to the PlatFormConfig object, there is no
// gift and gifts grant nothing. Only a test's own call may set paid (then payOK, and gifts reach
// the gift window's doAddDiamond) or hasGift.
using UnityEngine;

public class PaymentSDK
{
    private static PaymentSDK instance = new PaymentSDK();
    private bool paid;
    private bool hasGift;

    public static PaymentSDK getInstance
    {
        get { return instance; }
    }

    public void setPaid(bool value)
    {
        paid = value;
    }

    public void setGift(bool value)
    {
        hasGift = value;
    }

    public bool haveGift()
    {
        return hasGift;
    }

    public void doCharge(int idx)
    {
        Debug.Log("PaymentSDK: charge " + idx);
        PlatFormConfig.instance.SendMessage(paid ? "payOK" : "payFail", "1000" + idx);
    }

    public void startGetFreeKey(int idx)
    {
        grant("free key", idx);
    }

    public void startExchangeGift(int idx)
    {
        grant("exchange gift", idx);
    }

    private void grant(string what, int idx)
    {
        Debug.Log("PaymentSDK: " + what + " " + idx);
        if (paid)
        {
            GiftUI.instance.SendMessage("doAddDiamond", idx);
        }
    }

    public void startShare(string title, string text, string image)
    {
        Debug.Log("PaymentSDK: share " + image);
    }
}
