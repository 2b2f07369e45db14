using System;
using ControlFreak2;
using Dalralia.Ads;
using Dalralia.Ads.Internal;
using UnityEngine;

// The host's part: what the engine's scene would hold, and the frames that the engine would run.
public static class Program
{
    public static void Main()
    {
        var adsObject = new GameObject("EzAds");
        adsObject.AddComponent<EzAds>().enableDebug = true;
        adsObject.AddComponent<EzAdMobSupport>();
        var weapon = new GameObject("Weapon").AddComponent<TiltWeapon>();
        weapon.on = true;
        var keeper = new GameObject("Keeper");
        keeper.AddComponent<DontDestroyOnLoad>();

        CFCursor.lockState = CursorLockMode.Locked;
        Input.axes["Mouse X"] = 0.4f;
        Input.axes["Mouse Y"] = 0.2f;
        RunFrames(30);
        Console.WriteLine("Weapon tilted, after 30 frames: " + weapon.transform.localRotation.eulerAngles);
        weapon.on = false;
        RunFrames(30);
        Console.WriteLine("Weapon off, 30 frames later: " + weapon.transform.localRotation.eulerAngles);
        weapon.on = true;
        CFCursor.lockState = CursorLockMode.None;
        RunFrames(30);
        Console.WriteLine("Cursor unlocked, 30 frames later: " + weapon.transform.localRotation.eulerAngles);
        Console.WriteLine("Keeper kept across scene loads: " + keeper.keptOnLoad);
        Application.Quit();
    }

    private static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.RunFrame(1f / 60f);
        }
    }
}
