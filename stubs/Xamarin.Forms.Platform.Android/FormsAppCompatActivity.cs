// Stand-in for Xamarin.Forms.Platform.Android's FormsAppCompatActivity: the activity that shows a Forms
// application. LoadApplication makes the app current; the activity's lifecycle runs the app's (OnStart:
// start; OnPause: sleep; OnResume after a pause: resume). As the platform does, each page the app shows
// (its main page, the top modal, a navigation page's current page, a master-detail page's detail) is
// platform-enabled, gets Appearing when it comes on top while the activity is resumed, and Disappearing
// when another takes its place; a view of its with a renderer of its own (ExportRenderer) is rendered,
// and the renderer disposed when the view leaves the app. Nothing is drawn: a host reads the page on top
// from CurrentPage.
using System;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        bool _started;
        bool _paused;
        bool _resumed;
        bool _updatePosted;

        /// <summary>
        /// The application this activity loaded.
        /// </summary>
        public Application FormsApplication { get; private set; }

        /// <summary>
        /// The page the user sees, under any popups: the last page that appeared.
        /// </summary>
        public Page CurrentPage { get; private set; }

        protected void LoadApplication(Application application)
        {
            if (application == null)
                throw new ArgumentNullException(nameof(application));
            Application.Current = application;
            FormsApplication = application;
            application.PropertyChanged += OnApplicationPropertyChanged;
            application.DescendantAdded += OnNavigationChanged;
            application.DescendantRemoved += (sender, e) =>
            {
                DisposeRenderers(e.Element);
                PostUpdate();
            };
            application.ModalPushed += OnNavigationChanged;
            application.ModalPopped += (sender, e) =>
            {
                DisposeRenderers(e.Modal);
                PostUpdate();
            };
            application.PageAppearing += OnPageAppearing;
            UpdateShownPages();
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!_started && FormsApplication != null)
            {
                _started = true;
                FormsApplication.SendStart();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            _resumed = true;
            if (_paused && FormsApplication != null)
            {
                _paused = false;
                FormsApplication.SendResume();
            }
            UpdateShownPages();
        }

        /// <summary>
        /// The back key closes an open flyout (as its renderer does), else goes to the page on top (the top
        /// modal, else the main page); when no page handles it, the activity finishes, as on Android.
        /// </summary>
        public override void OnBackPressed()
        {
            Page mainPage = FormsApplication?.MainPage;
            Page page = mainPage?.Navigation.ModalStack.LastOrDefault() ?? mainPage;
            if (page is FlyoutPage flyoutPage && flyoutPage.IsPresented)
                flyoutPage.IsPresented = false;
            else if (page == null || !page.SendBackButtonPressed())
                base.OnBackPressed();
        }

        protected override void OnPause()
        {
            _resumed = false;
            if (FormsApplication != null)
            {
                _paused = true;
                FormsApplication.SendSleep();
            }
            base.OnPause();
        }

        void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage))
                PostUpdate();
        }

        void OnNavigationChanged(object sender, EventArgs e)
        {
            PostUpdate();
        }

        /// <summary>
        /// A page shown by other means (a popup) is platform-enabled as it appears.
        /// </summary>
        static void OnPageAppearing(object sender, Page page)
        {
            page.IsPlatformEnabled = true;
        }

        /// <summary>
        /// Navigation raises its events part way through (a pushed page is added before it becomes the
        /// current page), so the pages shown are worked out once the main thread has finished it.
        /// </summary>
        void PostUpdate()
        {
            if (_updatePosted)
                return;
            _updatePosted = true;
            Device.BeginInvokeOnMainThread(() =>
            {
                _updatePosted = false;
                UpdateShownPages();
            });
        }

        void UpdateShownPages()
        {
            Page mainPage = FormsApplication?.MainPage;
            if (mainPage == null)
                return;
            EnablePlatform(mainPage);
            foreach (Page modal in mainPage.Navigation.ModalStack)
                EnablePlatform(modal);
            if (!_resumed)
                return;
            Page shown = GetShownPage(mainPage.Navigation.ModalStack.LastOrDefault() ?? mainPage);
            if (shown == CurrentPage)
                return;
            CurrentPage?.SendDisappearing();
            CurrentPage = shown;
            shown.SendAppearing();
        }

        void EnablePlatform(Page page)
        {
            page.IsPlatformEnabled = true;
            foreach (Element element in page.Descendants())
            {
                if (element is Page child)
                    child.IsPlatformEnabled = true;
                else if (element is VisualElement view && Platform.GetRenderer(view) == null
                    && typeof(IVisualElementRenderer).IsAssignableFrom(Registrar.Registered.GetHandlerTypeForObject(view)))
                    Platform.SetRenderer(view, Platform.CreateRendererWithContext(view, this));
            }
        }

        static void DisposeRenderers(Element element)
        {
            foreach (VisualElement view in new[] { element }.Concat(element.Descendants()).OfType<VisualElement>())
                Platform.GetRenderer(view)?.Dispose();
        }

        static Page GetShownPage(Page page)
        {
            while (true)
            {
                if (page is NavigationPage navigationPage && navigationPage.CurrentPage != null)
                    page = navigationPage.CurrentPage;
                else if (page is FlyoutPage flyoutPage && flyoutPage.Detail != null)
                    page = flyoutPage.Detail;
                else if (page is IPageContainer<Page> container && container.CurrentPage != null)
                    page = container.CurrentPage;
                else
                    return page;
            }
        }
    }
}
