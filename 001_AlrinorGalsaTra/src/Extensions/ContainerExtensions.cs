/*
 * Extension methods that set up the Unity container for the chosen locator device.
 * RegisterLocatorServices maps the repository, CSV export, Bluetooth, locator and workflow
 * services to the Dd or SeriesI implementations. It then replaces the registered device and the
 * services bound to it. UnRegisterType clears a stored instance, and
 * GetLocatorRepositoryForLocatorType builds a repository for a given type without changing the
 * container's mappings.
 */
using System;
using System.Linq;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators;
using Alrinor.Ct.CableLocators.Common.Models.MultipleLocators;
using Alrinor.Ct.CableLocators.Common.Services.Bluetooth;
using Alrinor.Ct.CableLocators.Common.Services.Locators;
using Alrinor.Ct.Common.GalsaTra.Contracts.Repositories;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services.Download;
using Alrinor.Ct.Common.GalsaTra.Localization;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.Ct.Common.GalsaTra.Repositories;
using Alrinor.Ct.Common.GalsaTra.Services.Csv;
using Alrinor.Ct.Common.GalsaTra.Services.Download;
using Alrinor.GalsaTra.Contracts.Services;
using Alrinor.GalsaTra.Services;
using Unity;

namespace Alrinor.GalsaTra.Extensions
{
    public static class ContainerExtensions
    {
        /// <summary>
        /// Rebinds the locator-specific services to the given device. A locator type other than
        /// Dd or SeriesI leaves the earlier locator services registered.
        /// </summary>
        public static void RegisterLocatorServices(this IUnityContainer container, DxsDevice device)
        {
            // Registered for every locator type, before the type-specific branches run.
            container.RegisterType<IPlatformSpecificBluetoothService, AndroidBluetoothService>();
            if (device.LocatorType == LocatorType.Dd)
            {
                container.RegisterType<ILocatorRepository, DdLocatorRepository>();
                container.RegisterType<IAlrinorCsvExportService, DdCsvExportService>();
                // Because this is a singleton, each resolve of IDdLocatorService through the
                // factory below wraps the same Bluetooth service instance. The cast requires that
                // instance to also implement IDdLocatorCommunicationService and throws
                // InvalidCastException otherwise.
                container.RegisterSingleton<IBluetoothService, DdLocatorBluetoothService>();
                // The locator service talks through the link the fragment opens.
                container.RegisterFactory<IDdLocatorService>(c => new DdLocatorService((IDdLocatorCommunicationService)c.Resolve<IBluetoothService>()));
                container.RegisterSingleton<ILocatorWorkflowService, DdLocatorWorkflowService>();
            }
            else if (device.LocatorType == LocatorType.SeriesI)//Series I
            {
                container.RegisterType<ILocatorRepository, SeriesILocatorRepository>();
                container.RegisterType<IAlrinorCsvExportService, SeriesICsvExportService>();
                container.RegisterSingleton<IBluetoothService, SeriesILocatorBluetoothService>();
                // Follows the same pattern as the Dd branch: the SeriesI locator service wraps the
                // singleton Bluetooth service cast to ISeriesICommunicationService.
                container.RegisterFactory<ISeriesILocatorService>(c => new SeriesILocatorService((ISeriesICommunicationService)c.Resolve<IBluetoothService>()));
                container.RegisterSingleton<ILocatorWorkflowService, SeriesIWorkflowService>();
            }

            // Clears any instance the lifetime managers hold for the previous device and for the
            // two services that depend on it, before they are registered again.
            container.UnRegisterType<DxsDevice>();
            container.UnRegisterType<IDxManagerService>();
            container.UnRegisterType<ILogSharingService>();

            container.RegisterType<IDxManagerService, DxManagerService>();
            container.RegisterType<ILogSharingService, LogSharingService>();
            container.RegisterInstance(device);
        }

        public static void UnRegisterType<T>(this IUnityContainer container)
        {
            // Only the first registration of T is touched, and a missing registration is a no-op;
            // the registration stays in the container and only its stored value is removed.
            var registration = container.Registrations.FirstOrDefault(registration => registration.RegisteredType == typeof(T));
            registration?.LifetimeManager.RemoveValue();
        }

        /// <summary>
        /// Each call resolves the repository from a new child container, so the parent's
        /// ILocatorRepository mapping is left untouched; the child is disposed on return.
        /// </summary>
        public static ILocatorRepository GetLocatorRepositoryForLocatorType(this IUnityContainer container, LocatorType locatorType)
        {

            using IUnityContainer child = container.CreateChildContainer();
            Type type;
            // For example, LocatorType.SeriesI yields a SeriesILocatorRepository even while the
            // parent container is set up for a Dd device.
            switch (locatorType)
            {
                case LocatorType.Dd:
                    type = typeof(DdLocatorRepository);
                    break;

                case LocatorType.SeriesI:
                    type = typeof(SeriesILocatorRepository);
                    break;

                default:
                    // Any locator type other than Dd or SeriesI throws.
                    throw new NotSupportedException(GalsaTraTextStrings.UnsupportedLocatorType);
            }

            child.RegisterType(typeof(ILocatorRepository), type);
            return child.Resolve<ILocatorRepository>();
        }
    }
}
