// Stand-in for UnityEngine.Animator (not the real library): keeps parameters and a current state named by the last trigger or Play.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name;
        public AnimatorControllerParameterType type;
    }

    public struct AnimatorStateInfo
    {
        int shortHash, pathHash;

        internal AnimatorStateInfo(string state)
        {
            shortHash = Animator.StringToHash(state);
            pathHash = Animator.StringToHash("Base Layer." + state);
        }

        public int fullPathHash { get { return pathHash; } }
        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == shortHash || h == pathHash; }
        /// <summary>A state's tag is its name.</summary>
        public bool IsTag(string tag) { return Animator.StringToHash(tag) == shortHash; }
    }

    /// <summary>
    /// Controllers are blank placeholders with no clips, so the parameters are whatever the game set, a trigger
    /// or Play switches to the state of that name at once, and no animation event is raised.
    /// </summary>
    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();

        [SerializeField] private RuntimeAnimatorController m_Controller;
        [SerializeField] private float m_Speed = 1f;
        readonly List<AnimatorControllerParameter> parameterList = new List<AnimatorControllerParameter>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        string state = "";

        public RuntimeAnimatorController runtimeAnimatorController { get { return m_Controller; } set { m_Controller = value; } }
        public float speed { get { return m_Speed; } set { m_Speed = value; } }
        public AnimatorControllerParameter[] parameters { get { return parameterList.ToArray(); } }

        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char c in name ?? "") h = (h ^ c) * 16777619;
            names[(int)h] = name;
            return (int)h;
        }

        /// <summary>
        /// layerIndex is ignored; every layer reports the one current state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }

        /// <summary>
        /// The trigger stays false and the state changes at once, whereas in Unity the trigger
        /// stays set until a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) { Set(name, AnimatorControllerParameterType.Trigger, false); Play(name); }
        public void ResetTrigger(string name) { Set(name, AnimatorControllerParameterType.Trigger, false); }
        public bool GetBool(string name) { return values.TryGetValue(name, out var v) && v is bool b && b; }
        public void SetFloat(string name, float value) { Set(name, AnimatorControllerParameterType.Float, value); }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            state = stateName ?? "";
        }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            string name;
            if (!names.TryGetValue(stateNameHash, out name)) return;
            if (name.StartsWith("Base Layer.")) name = name.Substring("Base Layer.".Length);
            Play(name, layer, normalizedTime);
        }

        void Set(string name, AnimatorControllerParameterType type, object value)
        {
            // An unknown name becomes a new parameter, whereas Unity's setters leave the
            // controller's parameters unchanged and log a warning.
            if (!values.ContainsKey(name)) parameterList.Add(new AnimatorControllerParameter { name = name, type = type });
            values[name] = value;
        }
    }
}
