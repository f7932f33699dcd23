// Stand-in for Xamarin.Forms.Platform.Android's Xamarin.Forms.Forms: Init readies Xamarin.Forms for an
// activity as the Android platform does. It sets Device.PlatformServices and the device's idiom and
// screen, registers the system resources that a new Application reads, and registers the renderers and
// dependencies that the app's assemblies export (ExportRenderer, Dependency).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            if (IsInitialized)
                return;
            LoadAppAssemblies();
            Device.PlatformServices = new AndroidPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.Info = new AndroidDeviceInfo(activity);
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
        }

        /// <summary>
        /// On a device every assembly of the app's package is loaded when it starts, so the platform finds
        /// the renderers and dependencies they export. Here the app's assemblies are those beside it that
        /// build on Xamarin.Forms; each is loaded now.
        /// </summary>
        static void LoadAppAssemblies()
        {
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                if (ReferencesXamarinForms(file))
                    Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
        }

        static bool ReferencesXamarinForms(string file)
        {
            try
            {
                using (FileStream stream = File.OpenRead(file))
                using (PEReader reader = new PEReader(stream))
                {
                    if (!reader.HasMetadata)
                        return false;
                    MetadataReader metadata = reader.GetMetadataReader();
                    return metadata.AssemblyReferences.Any(handle => metadata.GetString(metadata.GetAssemblyReference(handle).Name) == "Xamarin.Forms.Core");
                }
            }
            catch (BadImageFormatException)
            {
                return false;
            }
        }
    }
}
