// Stand-in for CommonServiceLocator 1.3's namespace, which is not served: hands on to CommonServiceLocator 2.0.5.
namespace Microsoft.Practices.ServiceLocation
{
    public static class ServiceLocator
    {
        public static CommonServiceLocator.IServiceLocator Current => CommonServiceLocator.ServiceLocator.Current;
    }
}
