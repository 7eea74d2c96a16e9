using System.IO;
using Xunit;

namespace DrameVio.Tests
{
    static class Level
    {
        // Writes the rows to a new file in the temp folder and returns its path.
        public static string Write(params string[] rows)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            File.WriteAllLines(path, rows);
            return path;
        }

        public static FloorMap Open(params string[] rows)
        {
            FloorMap map = new FloorMap();
            Assert.True(map.Open(Write(rows)));
            return map;
        }
    }
}
