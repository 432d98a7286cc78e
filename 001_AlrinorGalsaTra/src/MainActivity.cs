/*
 * Sets up the app at launch: it opens the SQLite file in the app's files folder, builds the Unity
 * container, publishes it through IoC and registers the connection and two services. It then
 * builds a vertical screen with a toolbar above a content frame and places the Locator upload
 * fragment in that frame, with this activity as its listener. Of the listener calls, only the
 * title call acts: it copies the title type, title and subtitle to the toolbar.
 */
using System.IO;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Bradavia.Components;
using Alrinor.GalsaTra.Application;
using Alrinor.GalsaTra.Contracts.Services;
using Alrinor.GalsaTra.Locator;
using Alrinor.GalsaTra.Services;
using Alrinor.GalsaTra.Unity;
using SQLite;
using Unity;

namespace Alrinor.GalsaTra
{
    /// <summary>
    /// The app's start: the database, the one container and the Locator upload screen below a
    /// toolbar that shows the screen's title.
    /// </summary>
    [Activity(Name = "alrinor.galsatra.MainActivity", MainLauncher = true, Theme = "@style/BradaviaTheme")]
    public class MainActivity : AppCompatActivity, IBradaviaFragmentListener
    {
        private BradaviaToolbar toolbar;
        private LocatorUploadFragment fragment;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // No saved state is passed on: the fragment takes constructor arguments, so Android
            // could not rebuild it.
            base.OnCreate(null);

            var connection = new SQLiteAsyncConnection(Path.Combine(FilesDir.AbsolutePath, "galsatra.db3"));
            var container = new UnityContainer();
            // Set before anything resolves, since classes the container does not build, such as
            // DxManagerEmployeeDialog, resolve through IoC.Get.
            IoC.Container = container;
            container.RegisterInstance(connection);
            // RegisterType builds a new instance on each resolve; the login state that must be
            // shared is kept static in DxManagerService.
            container.RegisterType<IDxManagerService, DxManagerService>();
            container.RegisterType<ILogSharingService, LogSharingService>();

            GalsaTraApp.CheckPermissions(this);

            var screen = new LinearLayout(this) { Orientation = Orientation.Vertical };
            toolbar = new BradaviaToolbar(this);
            screen.AddView(toolbar);
            // The generated id gives the fragment transaction a target for Replace.
            var content = new FrameLayout(this) { Id = View.GenerateViewId() };
            screen.AddView(content);
            SetContentView(screen);

            fragment = new LocatorUploadFragment(connection, container, container.Resolve<IDxManagerService>());
            // Registered only after the toolbar exists, because OnSetToolbarTitle writes into it.
            fragment.RegisterListener(this);
            SupportFragmentManager.BeginTransaction().Replace(content.Id, fragment).Commit();
            fragment.PageChanged();
        }

        protected override void OnDestroy()
        {
            // Drops the screen's handler of the static login event.
            fragment.Dispose();
            base.OnDestroy();
        }

        public void OnPageClose()
        {
        }

        public void OnPageBack()
        {
        }

        public void OnPageChanged()
        {
        }

        public void OnSetToolbarTitle(BradaviaToolbarTitleType titleType, string title, string subTitle)
        {
            toolbar.TitleType = titleType;
            toolbar.Title = title;
            toolbar.SubTitle = subTitle;
        }
    }
}
