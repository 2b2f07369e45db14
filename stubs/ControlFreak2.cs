// Stand-in for ControlFreak2 (a touch-input package, outside code): the cursor lock and the axes
// that the game's scripts read, over the stand-in engine's input.
using UnityEngine;

namespace ControlFreak2
{
    public static class CFCursor
    {
        public static CursorLockMode lockState;
    }

    public static class CF2Input
    {
        public static float GetAxis(string axisName)
        {
            return Input.GetAxis(axisName);
        }
    }
}
