/*
 * Entry point that builds one Game and hands control to its Run loop.
 */
namespace MMP1;

public static class Program
{
    public static void Main()
    {
        new Game().Run();
    }
}
