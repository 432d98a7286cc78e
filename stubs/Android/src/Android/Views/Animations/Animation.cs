// Stand-in for the Android platform (Android.Views.Animations: Animation, RotateAnimation): only the members this project calls.
namespace Android.Views.Animations
{
    public enum Dimension
    {
        RelativeToSelf = 1,
    }

    /// <summary>Nothing is drawn: an animation only keeps its settings.</summary>
    public abstract partial class Animation : Java.Lang.Object
    {
        public const int Infinite = -1;

        public long Duration { get; set; }
        public int RepeatCount { get; set; }
    }

    public partial class RotateAnimation : Animation
    {
        public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
    }
}
