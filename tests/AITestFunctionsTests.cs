/*
 * Drives the robot's two automatic movers over small levels written to disk. Event counts and the
 * final map show that a depth-first search detours round walls without shifting targets, and that
 * the greedy walk either reaches an open goal or stops at its first blocked step.
 */
using Xunit;

namespace DrameVio.Tests
{
    public class AITestFunctionsTests
    {
        /// <summary>
        /// Each raised event bumps a captured local. The counts are copied out once the chosen
        /// mover returns, so only events raised before then are counted.
        /// </summary>
        static void Run(bool search, FloorMap map, int goalRow, int goalColumn, out int reached, out int errors)
        {
            AITestFunctions ai = new AITestFunctions();
            int r = 0, f = 0;
            ai.robotReachedDestination += (s, e) => r++;
            ai.errorTryingToMoveRobot += (s, e) => f++;
            if (search) ai.depthFirstSearchRobot(map, goalRow, goalColumn);
            else ai.moveRobotToGoal(map, goalRow, goalColumn);
            reached = r;
            errors = f;
        }

        [Fact]
        public void SearchWalksRoundWallsWithoutPushing()
        {
            // The robot starts at 0,0. Walls in column 1 force the path down column 0 and along
            // row 2, which leaves the target at 1,2 where it was.
            FloorMap map = Level.Open("2 1 0 0", "0 1 3 1", "0 0 0 4");
            Run(true, map, 2, 3, out int reached, out int errors);

            Assert.Equal(1, reached);
            Assert.Equal(0, errors);
            Assert.Equal(2, map.RobotRow);
            Assert.Equal(3, map.RobotColumn);
            Assert.Equal("3", map.FloorLayout[1][2]);
            Assert.Equal("0", map.FloorLayout[0][2]);

            // The wall at column 2 cuts the goal off, so the search reports one failure and never
            // arrives.
            Run(true, Level.Open("2 0 1 4"), 0, 3, out reached, out errors);
            Assert.Equal(0, reached);
            Assert.Equal(1, errors);
        }

        [Fact]
        public void GreedyWalkReachesOpenGoalAndStopsAtWall()
        {
            FloorMap map = Level.Open("2 0 0", "0 0 0", "0 0 4");
            Run(false, map, 2, 2, out int reached, out int errors);
            Assert.Equal(1, reached);
            Assert.Equal(0, errors);
            Assert.Equal(2, map.RobotRow);
            Assert.Equal(2, map.RobotColumn);

            map = Level.Open("2 1 0", "1 0 4");
            Run(false, map, 1, 2, out reached, out errors);
            Assert.Equal(0, reached);
            Assert.Equal(1, errors);
            Assert.Equal(0, map.RobotRow);
            Assert.Equal(0, map.RobotColumn);
        }
    }
}
