// Stand-in for the DX Manager server (VisitAppApi): the users and employees it answers from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace DxManager
{
    /// <summary>A person as the data file holds it; users also have a password.</summary>
    public sealed class DxManagerPerson
    {
        public Guid ObjectId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string ExUserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>The data file: users who may log in, and the employees logs are filed under.</summary>
    public sealed class DxManagerData
    {
        public List<DxManagerPerson> Users { get; set; } = new List<DxManagerPerson>();
        public List<DxManagerPerson> Employees { get; set; } = new List<DxManagerPerson>();

        public static DxManagerData Load(string path)
        {
            return JsonSerializer.Deserialize<DxManagerData>(File.ReadAllText(path),
                new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip });
        }
    }
}
