// Stand-in for DanaToAmoozyar2Update.exe, the product's updater that the main form starts when it
// closes (it talks to an update server that is not part of this project): it exits at once.
namespace DanaToAmoozyar2Update
{
    internal static class Program
    {
        private static void Main()
        {
        }
    }
}
