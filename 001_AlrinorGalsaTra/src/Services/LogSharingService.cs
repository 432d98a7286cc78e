using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Bradavia.Core.Droid.Utils;
using Alrinor.Ct.Common.GalsaTra.Contracts.Repositories;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.GalsaTra.Application;
using Alrinor.GalsaTra.Contracts.Services;
using Alrinor.GalsaTra.Misc;
using Unity;

namespace Alrinor.GalsaTra.Services
{
    /// <summary>
    /// Writes each session as one CSV file under the app folder and offers it by e-mail, one
    /// e-mail per file, since BradaviaUtils.SendEmail attaches a single file.
    /// </summary>
    public class LogSharingService : ILogSharingService
    {
        private readonly IUnityContainer container;

        public LogSharingService(IUnityContainer container)
        {
            this.container = container;
        }

        public async Task ShareLogs(DxsDevice device, IEnumerable<long> sessionIds)
        {
            // Both are registered for the selected locator (ContainerExtensions.RegisterLocatorServices).
            var locatorRepository = container.Resolve<ILocatorRepository>();
            var csvExportService = container.Resolve<IAlrinorCsvExportService>();
            Context context = global::Android.App.Application.Context;

            foreach (AlrinorLog log in await locatorRepository.GetByLogSessionIds(sessionIds))
            {
                string name = $"{device.Name}_{log.Session.SessionName}";
                string fileName = Path.Combine(GalsaTraApp.ApplicationPath, name + ".csv");
                await File.WriteAllTextAsync(fileName,
                    csvExportService.Serialize(device.Name, log.Header, log.Rows, Constants.TransferredBy));

                Intent intent = BradaviaUtils.SendEmail(context, name, string.Empty, string.Empty, fileName);
                // Started from the application context, outside any activity task.
                intent.AddFlags(ActivityFlags.NewTask);
                context.StartActivity(intent);
            }
        }
    }
}
