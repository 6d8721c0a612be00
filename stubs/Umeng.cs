// Stand-in for the Umeng analytics service: each event is written as a line to standard output.
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        public static void PageEnd(string page) => PlayerLoop.Print("analytics PageEnd " + page);
    }

    public static class GA
    {
        public static void StartLevel(string level) => PlayerLoop.Print("analytics StartLevel " + level);
    }
}
