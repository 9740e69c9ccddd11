namespace PnpUpdater
{
    class Program
    {
        static int Main(string[] args)
        {
            // The exit code is 0 when the driver was installed and 1 when the install failed.
            return DriverInstaller.UpdateDriver() ? 0 : 1;
        }
    }
}
