public partial class TiltWeapon
{
    public float smooth;
    public float tiltAngle;
    // The switch that the game flips: on, the weapon tilts with the mouse; off, it eases back to level.
    public bool on;
}
