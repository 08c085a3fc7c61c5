// Stand-in for the Unity engine: sound (printed as `sound: <clip>`), the animator's bool parameters,
// and plain holders for lights, renderers, materials and clips.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() { Engine.Print("sound: " + clip?.name); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { Engine.Print("sound: " + clip?.name); }
        public void Stop() { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public IReadOnlyDictionary<string, bool> boolParameters => bools;

        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class Light : Behaviour
    {
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { floats[name] = value; }
        public override string ToString() { return string.Join(" ", floats.Select(f => $"{f.Key}={f.Value:F2}")); }
    }
}
