using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.Common.GalsaTra.Contracts.Repositories;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.GalsaTra.Alrinor.GalsaTra.SoapApi;
using Alrinor.GalsaTra.Contracts.Services;
using Alrinor.GalsaTra.Misc;
using SQLite;
using Unity;

namespace Alrinor.GalsaTra.Services
{
    /// <summary>
    /// Talks to the DX Manager server (VisitAppApi, SOAP) at the address in DX_MANAGER_URL. The
    /// login state is static, since the container gives each caller its own instance.
    /// </summary>
    public class DxManagerService : IDxManagerService
    {
        private const string DefaultServerUrl = "http://dxmanager.invalid/VisitAppApi.svc";

        private static string sessionToken;
        private static ApiEmployee loggedInUser;
        private static IReadOnlyList<ApiEmployee> employees = Array.Empty<ApiEmployee>();

        private readonly SQLiteAsyncConnection connection;
        private readonly IUnityContainer container;

        public DxManagerService(SQLiteAsyncConnection connection, IUnityContainer container)
        {
            this.connection = connection;
            this.container = container;
        }

        /// <summary>
        /// Raised with the user after a login and with null after a logout.
        /// </summary>
        public static event EventHandler<ApiEmployee> OnLoggedInUserChanged;

        public event EventHandler<(int Current, int FileCount)> OnFileUploadProgress;

        public ApiEmployee LoggedInUser => loggedInUser;

        private static string ServerUrl => Environment.GetEnvironmentVariable("DX_MANAGER_URL") ?? DefaultServerUrl;

        /// <summary>
        /// The employee list is fetched with the login, so GetEmployees can answer at once.
        /// </summary>
        public async Task<bool> Login(string email, string password)
        {
            ApiLoginResult login = await Call(client => client.LoginAsync(email, password));
            if (login.StatusCode != ApiStatusCode.Successfull)
            {
                return false;
            }

            ApiEmployeesResult result = await Call(client => client.GetEmployeesAsync(login.Token));
            if (result.StatusCode != ApiStatusCode.Successfull)
            {
                return false;
            }

            sessionToken = login.Token;
            loggedInUser = login.User;
            employees = result.Employees ?? Array.Empty<ApiEmployee>();
            OnLoggedInUserChanged?.Invoke(this, loggedInUser);
            return true;
        }

        public Task<bool> IsLoggedIn()
        {
            return Task.FromResult(loggedInUser != null);
        }

        public bool Logout()
        {
            if (loggedInUser == null)
            {
                return false;
            }

            sessionToken = null;
            loggedInUser = null;
            employees = Array.Empty<ApiEmployee>();
            OnLoggedInUserChanged?.Invoke(this, null);
            return true;
        }

        public IReadOnlyList<ApiEmployee> GetEmployees()
        {
            return employees;
        }

        /// <summary>
        /// Sends each session as one CSV file filed under the employee and marks it uploaded; a
        /// file the server refuses gives an error text and stays not uploaded.
        /// </summary>
        public async Task<List<string>> UploadLogs(DxsDevice device, IEnumerable<long> sessionIds, Guid userId, CancellationToken token)
        {
            // Both are registered for the selected locator (ContainerExtensions.RegisterLocatorServices).
            var locatorRepository = container.Resolve<ILocatorRepository>();
            var csvExportService = container.Resolve<IAlrinorCsvExportService>();

            var errors = new List<string>();
            List<AlrinorLog> logs = await locatorRepository.GetByLogSessionIds(sessionIds);
            for (int i = 0; i < logs.Count; i++)
            {
                token.ThrowIfCancellationRequested();
                AlrinorLog log = logs[i];
                string csv = csvExportService.Serialize(device.Name, log.Header, log.Rows, Constants.TransferredBy);
                string fileName = $"{device.Name}_{log.Session.SessionName}.csv";

                ApiStatusCode status = await Call(client =>
                    client.UploadLogFileAsync(sessionToken, userId, fileName, Encoding.UTF8.GetBytes(csv)));
                if (status == ApiStatusCode.SuccessfullySaved)
                {
                    log.Session.UploadedToDxManager = true;
                    await connection.UpdateAsync(log.Session);
                }
                else
                {
                    errors.Add($"{fileName}: {status}");
                }

                OnFileUploadProgress?.Invoke(this, (i + 1, logs.Count));
            }

            return errors;
        }

        /// <summary>
        /// Runs one call on a new client; a server that cannot be reached gives a WebException.
        /// </summary>
        private static async Task<T> Call<T>(Func<VisitAppApiClient, Task<T>> operation)
        {
            var client = new VisitAppApiClient(VisitAppApiClient.EndpointConfiguration.BasicHttpBinding_IVisitAppApi, ServerUrl);
            try
            {
                T result = await operation(client);
                client.Close();
                return result;
            }
            catch (CommunicationException ex) when (ex is EndpointNotFoundException || ex.InnerException is HttpRequestException)
            {
                client.Abort();
                throw new WebException(ex.Message, ex, WebExceptionStatus.ConnectFailure, null);
            }
            catch
            {
                client.Abort();
                throw;
            }
        }
    }
}
