/*
 * Reads ExternalFile/ExternalSource.json from the application base directory and deserializes it
 * with Json.NET into an ExternalSource object.
 */
using Model.ExternalSource;
using Newtonsoft.Json;
using System.IO;
namespace Service;

public class ExternalSourceService
{
    public ExternalSource GetExternalSource()
    {
        var basePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"ExternalFile/ExternalSource.json");
        var result = File.ReadAllText(basePath);
        var externalSource = JsonConvert.DeserializeObject<ExternalSource>(result);
        return externalSource;
    }
}
