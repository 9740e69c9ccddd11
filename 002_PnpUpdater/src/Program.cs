namespace PnpUpdater
{
    class Program
    {
        static int Main(string[] args)
        {
            // The install result is discarded, so the exit code is always 0.
            DriverInstaller.UpdateDriver();
            return 0;
        }
    }
}
