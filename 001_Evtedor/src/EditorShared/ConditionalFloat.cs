using System;

namespace EditorShared
{
    /// <summary>
    /// Inspector value that is used only when its Condition is ticked.
    /// </summary>
    [Serializable]
    public struct ConditionalFloat
    {
        public bool Condition;
        public float Value;
    }
}
