// Stand-in for DOTween's enums and delegates (DG.Tweening): the members the game's tweens use,
// in DOTween's declared order.
namespace DG.Tweening {
    public enum Ease {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce
    }

    public enum LoopType { Restart, Yoyo, Incremental }

    public enum UpdateType { Normal, Late, Fixed, Manual }

    public delegate void TweenCallback();
}

namespace DG.Tweening.Core {
    public delegate void DOSetter<in T>(T pNewValue);
}
