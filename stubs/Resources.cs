// Stand-in for the Unity engine's Resources, not Unity's code: LoadAll gives a Sprite for each .png in
// Assets/Resources/<path> under the working folder, named after its file; none where the folder is missing.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine("Assets", "Resources", path);
            if (!Directory.Exists(folder))
            {
                return new Object[0];
            }
            return Directory.GetFiles(folder, "*.png").OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (Object)new Sprite { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }
}
