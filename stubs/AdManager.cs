// Stand-in for the ad service, which is not rebuilt: it prints that an ad is shown and counts them.
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager current;
    public int shown;

    void Start()
    {
        current = this;
    }

    public void showAd()
    {
        shown++;
        print("ad shown");
    }
}
