// Stand-in for DOTween, not the real library: there is no frame clock, so a tween ends at once.
namespace DG.Tweening
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public static class DOTween
    {
        public static void To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            setter(endValue);
        }
    }
}
