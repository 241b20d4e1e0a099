/*
 * Holds process-wide state in static fields: shipping and company details, shop and file settings,
 * saved table layouts, and the signed-in employee, which the login form sets. PayLoad<T> wraps one
 * value in a public data field.
 */
using System.Collections;

namespace ETS_BusinessModel.Classes
{
    public static class GlobalClass
    {
        public static ShipMondoInfo ShipMondo;
        public static ShipMondo.ShipmondoPrinter ShipmondoPrinter;
        public static CompanyInfo Company;
        public static string ShopURL, CompanyLogoURL, DashboardLocation, BarcodePrefix, MailChimpApi, PrestashopApiKey, OrderLocation, FileExtention;
        public static Hashtable TableLayouts = new Hashtable();
    }

    public static class SharedVariables
    {
        public static Employee employee;
    }

    public class CompanyInfo
    {
        public string LicenseKey;
    }

    public class ShipMondoInfo
    {
    }

    public class PayLoad<T>
    {
        public T data;

        public PayLoad(T data)
        {
            this.data = data;
        }
    }
}
