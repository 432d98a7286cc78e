using Unity;

namespace Alrinor.GalsaTra.Unity
{
    /// <summary>
    /// The app's one container, set at start and also handed to the fragment, for the classes the
    /// container does not build itself (dialogs, adapters).
    /// </summary>
    public static class IoC
    {
        public static IUnityContainer Container { get; set; }

        public static T Get<T>()
        {
            return Container.Resolve<T>();
        }
    }
}
