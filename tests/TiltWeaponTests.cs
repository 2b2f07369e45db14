/*
 * Runs TiltWeapon on a new GameObject for each test, sets the mouse axes through Input.axes and
 * advances time with EngineLoop.RunFrame. It then reads the weapon's local rotation as signed
 * Euler angles. The constructor turns the weapon on and locks the cursor. Tests that change the
 * cursor lock change static state, which is why parallel runs are turned off. Dispose destroys the
 * object after each test.
 */
using System;
using ControlFreak2;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TiltWeaponTests : IDisposable
{
    private readonly GameObject gameObject = new GameObject("Weapon");
    private readonly TiltWeapon weapon;

    public TiltWeaponTests()
    {
        weapon = gameObject.AddComponent<TiltWeapon>();
        weapon.on = true;
        CFCursor.lockState = CursorLockMode.Locked;
    }

    public void Dispose()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    // Pitch, yaw and roll of the weapon in degrees, from -180 to 180.
    private Vector3 Angles()
    {
        var angles = weapon.transform.localRotation.eulerAngles;
        return new Vector3(Signed(angles.x), Signed(angles.y), Signed(angles.z));
    }

    private static float Signed(float degrees)
    {
        // eulerAngles come back in 0 to 360, so 359.5 becomes -0.5 and level stays 0.
        return degrees > 180f ? degrees - 360f : degrees;
    }

    private static void Mouse(float x, float y)
    {
        Input.axes["Mouse X"] = x;
        Input.axes["Mouse Y"] = y;
    }

    [Fact]
    public void MouseXTurnsTheWeaponTowardNegativeYawAndRoll()
    {
        Mouse(0.4f, 0f);
        // Half way to Euler(0, -2, -2), then half way back toward level for Mouse Y 0.
        EngineLoop.RunFrame(0.125f);
        var angles = Angles();
        // Pitch stays level because Mouse Y is 0.
        Assert.Equal(0f, angles.x, 0.05f);
        Assert.Equal(-0.5f, angles.y, 0.05f);
        Assert.Equal(-0.5f, angles.z, 0.05f);
    }

    [Fact]
    public void MouseYTurnsTheWeaponTowardPitch()
    {
        Mouse(0f, 0.4f);
        EngineLoop.RunFrame(0.125f);
        var angles = Angles();
        // With Mouse Y 0.4 and a 0.125 second frame, pitch reaches 1 degree while yaw and roll
        // stay 0.
        Assert.Equal(1f, angles.x, 0.01f);
        Assert.Equal(0f, angles.y, 0.01f);
        Assert.Equal(0f, angles.z, 0.01f);
    }

    [Fact]
    public void TurnedOffTheWeaponEasesBackToLevel()
    {
        Mouse(0.4f, 0f);
        EngineLoop.RunFrame(0.125f);
        weapon.on = false;
        Mouse(0f, 0f);
        // A 0.0625 second frame is the first of the two quarter steps the next comment counts.
        EngineLoop.RunFrame(0.0625f);
        // Two steps of a quarter each leave 0.75 * 0.75 of the tilt.
        Assert.Equal(-0.5f * 0.5625f, Angles().y, 0.01f);
        // A longer 0.25 second frame brings the yaw back to level within 0.001.
        EngineLoop.RunFrame(0.25f);
        Assert.Equal(0f, Angles().y, 0.001f);
    }

    [Fact]
    public void WithTheCursorUnlockedTheWeaponStaysWhereItIs()
    {
        Mouse(0.4f, 0.4f);
        EngineLoop.RunFrame(0.125f);
        var before = Angles();
        CFCursor.lockState = CursorLockMode.None;
        EngineLoop.RunFrame(0.125f);
        weapon.on = false;
        EngineLoop.RunFrame(0.125f);
        // Neither the frame with mouse input nor turning the weapon off moved it while the cursor
        // was unlocked.
        Assert.Equal(before, Angles());
    }
}

public class DontDestroyOnLoadTests
{
    [Fact]
    public void AwakeMarksTheObjectAsKeptAcrossSceneLoads()
    {
        var keeper = new GameObject("Keeper");
        Assert.False(keeper.keptOnLoad);
        keeper.AddComponent<DontDestroyOnLoad>();
        // AddComponent runs Awake right away, so the flag is set before the next line.
        Assert.True(keeper.keptOnLoad);
        UnityEngine.Object.Destroy(keeper);
    }
}
