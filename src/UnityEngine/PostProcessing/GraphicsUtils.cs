namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Graphics helpers for the post-processing materials.
    /// </summary>
    public static class GraphicsUtils
    {
        public static void Destroy(Object obj)
        {
            Object.Destroy(obj);
        }
    }
}
