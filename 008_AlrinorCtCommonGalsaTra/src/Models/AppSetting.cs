using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Models
{
    /// <summary>
    /// A key and value kept by the app; the key is the primary key, so InsertOrReplace updates it.
    /// </summary>
    public class AppSetting
    {
        public const string LastUserId = "LastUserId";

        public AppSetting()
        {
        }

        public AppSetting(string key, string value)
        {
            Key = key;
            Value = value;
        }

        [PrimaryKey]
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
