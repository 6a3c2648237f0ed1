// Stand-in for UnityEngine.Audio (not Unity): a mixer holds its exposed parameters and its groups; nothing is heard.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }

    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        private readonly Dictionary<string, AudioMixerGroup> groups = new Dictionary<string, AudioMixerGroup>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        /// <summary>An exposed parameter's value; one never set has the mixer's default, 0 (dB).</summary>
        public bool GetFloat(string name, out float value)
        {
            parameters.TryGetValue(name, out value);
            return true;
        }

        /// <summary>The group of that path. The mixer asset isn't here (a blank), so it holds a group for each path asked for.</summary>
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            if (!groups.TryGetValue(subPath, out var group)) groups[subPath] = group = new AudioMixerGroup { name = subPath };
            return new[] { group };
        }
    }
}
