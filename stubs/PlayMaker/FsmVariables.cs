// Stand-in for PlayMaker's FSM variables and events (HutongGames.PlayMaker): plain values. A field of
// an action that names a variable is bound to the FSM's variable of that name when the FSM starts.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker {
    [System.Serializable]
    public abstract class NamedVariable {
        protected NamedVariable() { }
        protected NamedVariable(string name) { Name = name; UseVariable = true; }
        [field: SerializeField] public string Name { get; set; } = "";
        [field: SerializeField] public bool UseVariable { get; set; }
        // None: meant to hold a variable, but names none.
        public bool IsNone => UseVariable && string.IsNullOrEmpty(Name);
    }

    [System.Serializable]
    public class FsmFloat : NamedVariable {
        public FsmFloat() { }
        public FsmFloat(string name) : base(name) { }
        [field: SerializeField] public float Value { get; set; }
        public static implicit operator FsmFloat(float value) => new FsmFloat { Value = value };
    }

    [System.Serializable]
    public class FsmInt : NamedVariable {
        public FsmInt() { }
        public FsmInt(string name) : base(name) { }
        [field: SerializeField] public int Value { get; set; }
        public static implicit operator FsmInt(int value) => new FsmInt { Value = value };
    }

    [System.Serializable]
    public class FsmBool : NamedVariable {
        public FsmBool() { }
        public FsmBool(string name) : base(name) { }
        [field: SerializeField] public bool Value { get; set; }
        public static implicit operator FsmBool(bool value) => new FsmBool { Value = value };
    }

    [System.Serializable]
    public class FsmString : NamedVariable {
        [SerializeField] string value = "";
        public FsmString() { }
        public FsmString(string name) : base(name) { }
        public string Value { get => value; set => this.value = value ?? ""; }
        public static implicit operator FsmString(string value) => new FsmString { Value = value };
    }

    [System.Serializable]
    public class FsmVector2 : NamedVariable {
        public FsmVector2() { }
        public FsmVector2(string name) : base(name) { }
        [field: SerializeField] public Vector2 Value { get; set; }
        public static implicit operator FsmVector2(Vector2 value) => new FsmVector2 { Value = value };
    }

    [System.Serializable]
    public class FsmVector3 : NamedVariable {
        public FsmVector3() { }
        public FsmVector3(string name) : base(name) { }
        [field: SerializeField] public Vector3 Value { get; set; }
        public static implicit operator FsmVector3(Vector3 value) => new FsmVector3 { Value = value };
    }

    [System.Serializable]
    public class FsmRect : NamedVariable {
        public FsmRect() { }
        public FsmRect(string name) : base(name) { }
        [field: SerializeField] public Rect Value { get; set; }
    }

    [System.Serializable]
    public class FsmColor : NamedVariable {
        public FsmColor() { }
        public FsmColor(string name) : base(name) { }
        [field: SerializeField] public Color Value { get; set; }
        public static implicit operator FsmColor(Color value) => new FsmColor { Value = value };
    }

    [System.Serializable]
    public class FsmGameObject : NamedVariable {
        [SerializeField] GameObject value;
        public FsmGameObject() { }
        public FsmGameObject(string name) : base(name) { }
        public event System.Action OnChange;
        public GameObject Value {
            get => value;
            set { this.value = value; OnChange?.Invoke(); }
        }
    }

    [System.Serializable]
    public class FsmObject : NamedVariable {
        public FsmObject() { }
        public FsmObject(string name) : base(name) { }
        [field: SerializeField] public Object Value { get; set; }
    }

    // The enum is kept as its type's name and a number, so a clone copies it as plain data.
    [System.Serializable]
    public class FsmEnum : NamedVariable {
        [SerializeField] string typeName;
        [SerializeField] long number;
        System.Type type;
        public FsmEnum() { }
        public FsmEnum(string name) : base(name) { }
        internal System.Type EnumType {
            get => type ?? (string.IsNullOrEmpty(typeName) ? null : type = System.Type.GetType(typeName));
            set { type = value; typeName = value?.AssemblyQualifiedName; }
        }
        public System.Enum Value {
            get => EnumType == null ? null : (System.Enum)System.Enum.ToObject(EnumType, number);
            set {
                if (value != null) EnumType = value.GetType();
                number = value == null ? 0 : System.Convert.ToInt64(value);
            }
        }
    }

    [System.Serializable]
    public class FsmArray : NamedVariable {
        public FsmArray() { }
        public FsmArray(string name) : base(name) { }
        [field: SerializeField] public object[] Values { get; set; } = new object[0];
    }

    [System.Serializable]
    public class FsmOwnerDefault {
        [field: SerializeField] public OwnerDefaultOption OwnerOption { get; set; }
        [field: SerializeField] public FsmGameObject GameObject { get; set; } = new FsmGameObject("");
    }

    // One event per name (GetFsmEvent); copies made by Instantiate match by name.
    [System.Serializable]
    public class FsmEvent {
        static readonly Dictionary<string, FsmEvent> events = new Dictionary<string, FsmEvent>();
        [SerializeField] string name;
        FsmEvent() { }
        FsmEvent(string name) { this.name = name; }
        public string Name => name;
        public static FsmEvent Finished { get; } = GetFsmEvent("FINISHED");
        public static FsmEvent GetFsmEvent(string name) {
            if (name == null) return null;
            lock (events) {
                if (!events.TryGetValue(name, out var e)) events[name] = e = new FsmEvent(name);
                return e;
            }
        }
        public override string ToString() => name;
    }

    /// <summary>
    /// PlayMaker's enum also has targets such as GameObjectFSM, FSMComponent, BroadcastAll,
    /// HostFSM, ParentFSM and SubFSMs; this stub has only these two.
    /// </summary>
    public enum EventTarget { Self, GameObject }

    // Where Fsm.Event(FsmEventTarget, FsmEvent) sends: this FSM (null or Self) or the FSMs of gameObject.
    [System.Serializable]
    public class FsmEventTarget {
        public EventTarget target;
        public FsmOwnerDefault gameObject;
    }

    [System.Serializable]
    public class FsmVariables {
        [field: SerializeField] public FsmFloat[] FloatVariables { get; set; } = new FsmFloat[0];
        [field: SerializeField] public FsmInt[] IntVariables { get; set; } = new FsmInt[0];
        [field: SerializeField] public FsmBool[] BoolVariables { get; set; } = new FsmBool[0];
        [field: SerializeField] public FsmString[] StringVariables { get; set; } = new FsmString[0];
        [field: SerializeField] public FsmVector2[] Vector2Variables { get; set; } = new FsmVector2[0];
        [field: SerializeField] public FsmVector3[] Vector3Variables { get; set; } = new FsmVector3[0];
        [field: SerializeField] public FsmRect[] RectVariables { get; set; } = new FsmRect[0];
        [field: SerializeField] public FsmColor[] ColorVariables { get; set; } = new FsmColor[0];
        [field: SerializeField] public FsmGameObject[] GameObjectVariables { get; set; } = new FsmGameObject[0];
        [field: SerializeField] public FsmObject[] ObjectVariables { get; set; } = new FsmObject[0];
        [field: SerializeField] public FsmEnum[] EnumVariables { get; set; } = new FsmEnum[0];
        [field: SerializeField] public FsmArray[] ArrayVariables { get; set; } = new FsmArray[0];

        /// <summary>
        /// Getters exist here only for float, int, bool, object and array variables; PlayMaker also
        /// has them for the other kinds, such as GetFsmString and GetFsmGameObject.
        /// </summary>
        public FsmFloat GetFsmFloat(string name) => Find(FloatVariables, name);
        public FsmInt GetFsmInt(string name) => Find(IntVariables, name);
        public FsmBool GetFsmBool(string name) => Find(BoolVariables, name);
        public FsmObject GetFsmObject(string name) => Find(ObjectVariables, name);
        public FsmArray GetFsmArray(string name) => Find(ArrayVariables, name);

        static T Find<T>(T[] list, string name) where T : NamedVariable {
            if (list == null || string.IsNullOrEmpty(name)) return null;
            foreach (var v in list) if (v != null && v.Name == name) return v;
            return null;
        }

        // The variable of this name and exact type, for binding an action's field.
        internal NamedVariable Find(string name, System.Type type) {
            System.Array list = null;
            foreach (var l in new System.Array[] { FloatVariables, IntVariables, BoolVariables, StringVariables,
                Vector2Variables, Vector3Variables, RectVariables, ColorVariables, GameObjectVariables,
                ObjectVariables, EnumVariables, ArrayVariables })
                if (l != null && l.GetType().GetElementType() == type) list = l;
            return list == null ? null : Find((NamedVariable[])list, name);
        }
    }
}
