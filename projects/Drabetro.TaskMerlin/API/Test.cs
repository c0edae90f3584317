/*
 * Run accepts the main application object and performs no work.
 */
namespace Drabetro.TaskMerlin.API {
    internal class Test {
        internal static void Run(MainApp tmMain) {
        }
    }
}
