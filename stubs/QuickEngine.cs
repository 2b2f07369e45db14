// Stand-in for QuickEngine.Core (outside code): the resource loading that the ad settings use,
// handed on to the engine's Resources.
namespace QuickEngine.Core
{
    public static class Q
    {
        public static T GetResource<T>(string resourcesPath, string fileName) where T : UnityEngine.Object
        {
            return UnityEngine.Resources.Load<T>(resourcesPath + fileName);
        }
    }
}
