// Stand-in for the outside library RptEngine, whose work the game does not show: it records that
// it was started and how many updates it got.
namespace RptEngine
{
    public static class Rpt1
    {
        public static bool started;
        public static int updates;

        public static void Start() { started = true; }
        public static void Update() { updates++; }
    }
}
