using System;
using System.Collections.Generic;
using UnityEngine;

// Simple cache that creates and stores materials, nothing fancy
namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Caches one Material per shader name, building it from Shader.Find on first request. Dispose
    /// passes every cached material to GraphicsUtils.Destroy and empties the cache, so a later Get
    /// builds fresh ones.
    /// </summary>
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

                // A name Shader.Find cannot resolve throws here and nothing is cached, so the next
                // call tries the lookup again.
                if (shader == null)
                    throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));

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
            foreach (var material in m_Materials.Values)
                GraphicsUtils.Destroy(material);

            m_Materials.Clear();
        }

    }
}
