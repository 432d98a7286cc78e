using System;

namespace Alrinor.Ct.Common.GalsaTra.Contracts.Models
{
    /// <summary>
    /// A stored log session of either locator family, as listed, selected and uploaded by the app.
    /// </summary>
    public interface ILogSessionInfo
    {
        long Id { get; }

        string SessionName { get; }

        DateTime SessionTime { get; }

        int NumberOfRecords { get; }

        DateTime DownloadTime { get; }

        bool Selected { get; set; }

        bool UploadedToDxManager { get; set; }
    }
}
