// Stand-in for the JsonFx library: AdManager names its namespace JsonFx.Json and calls nothing in it.
namespace JsonFx.Json
{
    internal static class Namespace
    {
    }
}
