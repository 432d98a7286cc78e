// Stand-in for the Android platform (Android.Views.View): the members the Bradavia components call that the core lacks.
namespace Android.Views
{
    public partial class View
    {
        /// <summary>The animation running on the view (kept as is: nothing moves).</summary>
        public Animations.Animation Animation { get; set; }
        public void StartAnimation(Animations.Animation animation) => Animation = animation;
    }
}
