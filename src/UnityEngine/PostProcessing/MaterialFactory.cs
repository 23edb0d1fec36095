/*
 * Caches one Material per shader name, building it on the first Get and returning the same
 * instance afterwards; Dispose destroys them all and empties the cache, so a later Get builds
 * fresh ones.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.PostProcessing
{
    public sealed class MaterialFactory : IDisposable
    {
        Dictionary<string, Material> m_Materials;

        public MaterialFactory()
        {
            m_Materials = new Dictionary<string, Material>();
        }

        public Material Get(string shaderName)
        {
            Material material;

            if (!m_Materials.TryGetValue(shaderName, out material))
            {
                var shader = Shader.Find(shaderName);

                if (shader == null)
                    throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));

                // The name keeps only the text after the last '/', so "Hidden/Example" gives
                // "PostFX - Example"; with no '/', LastIndexOf returns -1 and the whole name is
                // used.
                material = new Material(shader)
                {
                    name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
                    hideFlags = HideFlags.DontSave
                };

                m_Materials.Add(shaderName, material);
            }

            return material;
        }

        public void Dispose()
        {
            foreach (var entry in m_Materials)
                GraphicsUtils.Destroy(entry.Value);

            m_Materials.Clear();
        }
    }
}
