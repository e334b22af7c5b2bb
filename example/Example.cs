/*
 * Builds a product list from ID=QUANTITY arguments, prints its JSON, then prints that JSON
 * encrypted with the first two arguments as key and IV.
 */
#:project ../src/ApiHelper/ApiHelper.csproj
#:property PublishAot=false
// Usage: dotnet run example/Example.cs -- KEY IV ID=QUANTITY...
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using LanroLor.Mellelor.ApiHelper;

var list = new OciProductList
{
    Products = args.Skip(2).Select(a => a.Split('=')).Select(p => new OciProductList.Product
    {
        Id = p[0],
        Quantity = decimal.Parse(p[1], CultureInfo.InvariantCulture),
    }).ToArray(),
};
var json = JsonSerializer.Serialize(list);
Console.WriteLine(json);
Console.WriteLine(new OciEncryptor(Encoding.UTF8.GetBytes(args[0]), Encoding.UTF8.GetBytes(args[1])).EncryptToBase64String(json));
