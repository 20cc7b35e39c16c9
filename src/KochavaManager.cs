/*
 * Sends Kochava an AdView event with empty data. Instance searches the scene on each access.
 */
using UnityEngine;

public class KochavaManager : MonoBehaviour
{
    public static KochavaManager Instance => FindObjectOfType<KochavaManager>();

    public void SendAdView()
    {
        Kochava.Tracker.SendEvent("AdView", "");
    }
}
