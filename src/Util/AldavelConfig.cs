/*
 * Constants: the product name that forms the installer's registry key path, a company name, a web
 * address and a database password.
 */
namespace GarsaTor.Util
{
    public class AldavelConfig
    {
        public const string AldavelProductNameEnglish = "360旺店国际版";
        public const string AldavelCompanyNameEnglish = "Vendorsoft";

        public const string AldavelCompanyUrl = "http://www.vendorsoft.example";

        public const string AldavelDbPassword = "<DB_PASSWORD>";
    }
}
