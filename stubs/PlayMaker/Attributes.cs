// Stand-in for PlayMaker's (HutongGames.PlayMaker) action attributes and enums: only the members the
// game's actions name. Only [ObjectType] is read (it gives an unset FsmEnum its enum type).
using System;

namespace HutongGames.PlayMaker {
    public enum ActionCategory { GameObject, Physics2D, StateMachine, Transform }
    public enum UIHint { Variable, Layer, Tag, SortingLayer }
    public enum VariableType { GameObject }
    public enum OwnerDefaultOption { UseOwner, SpecifyGameObject }
    public enum Collision2DType { OnCollisionEnter2D, OnCollisionStay2D, OnCollisionExit2D, OnParticleCollision }
    public enum Trigger2DType { OnTriggerEnter2D, OnTriggerStay2D, OnTriggerExit2D }

    public sealed class RequiredFieldAttribute : Attribute { }

    /// <summary>
    /// The text is dropped, unlike PlayMaker's attribute, which keeps it (as Text) for the action
    /// editor's tooltips.
    /// </summary>
    public sealed class TooltipAttribute : Attribute {
        public TooltipAttribute(string text) { }
    }

    public sealed class UIHintAttribute : Attribute {
        public UIHintAttribute(UIHint hint) { }
    }

    public sealed class ObjectTypeAttribute : Attribute {
        public ObjectTypeAttribute(Type objectType) { ObjectType = objectType; }
        public Type ObjectType { get; }
    }

    public sealed class ActionCategoryAttribute : Attribute {
        public ActionCategoryAttribute(string category) { }
        public ActionCategoryAttribute(ActionCategory category) { }
    }

    public sealed class CheckForComponentAttribute : Attribute {
        public CheckForComponentAttribute(Type type) { }
    }

    public sealed class ArrayEditorAttribute : Attribute {
        public ArrayEditorAttribute(Type objectType, string elementName = "", int fixedSize = 0, int minSize = 0, int maxSize = 65536) { }
        public ArrayEditorAttribute(VariableType variableType, string elementName = "", int fixedSize = 0, int minSize = 0, int maxSize = 65536) { }
    }

    public sealed class CompoundArrayAttribute : Attribute {
        public CompoundArrayAttribute(string name, string firstArrayName, string secondArrayName) { }
    }

    public sealed class HasFloatSliderAttribute : Attribute {
        public HasFloatSliderAttribute(float minValue, float maxValue) { }
    }

    public sealed class ActionSectionAttribute : Attribute {
        public ActionSectionAttribute(string section) { }
    }
}
