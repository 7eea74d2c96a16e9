/*
 * Loads levels from text files, where each row holds space-separated codes: 1 wall, 2 robot, 3
 * target and 4 goal. It then checks the map state and events that loading and each manual robot
 * move produce, including blocked moves, target pushes and targets landing on the goal.
 */
using Xunit;

namespace DrameVio.Tests
{
    public class FloorMapTests
    {
        [Fact]
        public void OpenByNameReadsSizeRobotAndTargets()
        {
            // The rows hold 5, 4 and 6 cells, and the width comes from the longest row. The robot
            // is the 2 at row 1, column 2.
            string path = Level.Write("1 1 1 1 1", "1 0 2 3", "1 3 0 0 0 1");
            FloorMap map = new FloorMap();
            int opened = 0, captions = 0;
            map.OpenDocument += (s, e) => opened++;
            map.UpdateCaption += (s, e) => captions++;

            Assert.True(map.Open(path));

            Assert.Equal(3, map.NumRows);
            Assert.Equal(6, map.NumColumns);
            Assert.Equal(1, map.RobotRow);
            Assert.Equal(2, map.RobotColumn);
            Assert.Equal(2, map.NumTargets);
            Assert.Equal(path, map.GetFileName);
            Assert.Equal(1, opened);
            Assert.Equal(1, captions);
        }

        [Fact]
        public void LaterRobotsBecomeWallsAndAreReportedOnce()
        {
            FloorMap map = new FloorMap();
            int reported = 0;
            map.multipleRobotsDetectedInFile += (s, e) => reported++;

            // Cells are read row by row, so the 2 at 0,1 is kept and those at 0,3 and 1,0 become
            // walls. Even so, the event fires only once for both extra robots.
            Assert.True(map.Open(Level.Write("0 2 0 2", "2 0")));

            Assert.Equal(0, map.RobotRow);
            Assert.Equal(1, map.RobotColumn);
            Assert.Equal("1", map.FloorLayout[0][3]);
            Assert.Equal("1", map.FloorLayout[1][0]);
            Assert.Equal(1, reported);
        }

        [Fact]
        public void ManualMovesAreBlockedOrPushTargets()
        {
            // Row 1 is only two cells long. Column 1 holds targets at rows 2 and 3, stacked so
            // that neither of them can be pushed.
            FloorMap map = Level.Open("2 3 0 1", "1 0", "0 3", "0 3");
            int targetMoves = 0;
            map.moveTarget += (s, e) => targetMoves++;

            Assert.False(map.moveRobotSouth());      // wall
            Assert.False(map.moveRobotEast(false));  // target may not be pushed
            Assert.Equal(0, map.RobotColumn);

            // The push moves the target from 0,1 to 0,2 and the robot into the target's old cell,
            // leaving 0 where the robot stood.
            Assert.True(map.moveRobotEast());        // push
            Assert.Equal(new[] { "0", "2", "3", "1" }, map.FloorLayout[0]);
            Assert.Equal(1, targetMoves);
            Assert.Equal(0, map.TargetNewRow);
            Assert.Equal(2, map.TargetNewColumn);

            Assert.False(map.moveRobotEast());       // target into a wall
            Assert.Equal(new[] { "0", "2", "3", "1" }, map.FloorLayout[0]);

            Assert.True(map.moveRobotSouth());
            Assert.False(map.moveRobotEast());       // end of a short row
            Assert.False(map.moveRobotSouth());      // target into a target
            Assert.Equal(1, map.RobotRow);
            Assert.Equal(1, map.RobotColumn);
            Assert.Equal("3", map.FloorLayout[2][1]);
            Assert.Equal("3", map.FloorLayout[3][1]);
            Assert.Equal(1, targetMoves);
        }

        [Fact]
        public void TargetsOnTheGoalAreCountedAndTheGoalIsRedrawn()
        {
            // The robot at 0,0 pushes the target at 0,1 onto the goal at 0,2. It then reaches the
            // second target at 1,2 by going round through 2,2 and pushes it north onto the same
            // goal.
            FloorMap map = Level.Open("2 3 4 0", "0 0 3 0", "0 0 0 0");
            int reached = 0, all = 0, redrawn = 0;
            map.targetReachedGoal += (s, e) => reached++;
            map.allTargetsReachedGoal += (s, e) => all++;
            map.redrawGoal += (s, e) => redrawn++;

            Assert.True(map.moveRobotEast());
            Assert.Equal(1, map.NumTargets);
            Assert.Equal(1, reached);
            // The pushed target vanishes into the goal, and the cell keeps its 4.
            Assert.Equal("4", map.FloorLayout[0][2]);
            Assert.Equal(0, all);

            Assert.True(map.moveRobotSouth());
            Assert.True(map.moveRobotSouth());
            Assert.True(map.moveRobotEast());
            Assert.True(map.moveRobotNorth());       // last target onto the goal
            Assert.Equal(0, map.NumTargets);
            Assert.Equal(2, reached);
            Assert.Equal(1, all);

            Assert.True(map.moveRobotNorth());       // onto the goal
            Assert.Equal(0, redrawn);
            // Leaving the goal cell draws the goal back and raises redrawGoal once, while
            // allTargetsReachedGoal is not raised a second time.
            Assert.True(map.moveRobotWest());        // off the goal
            Assert.Equal("4", map.FloorLayout[0][2]);
            Assert.Equal(1, redrawn);
            Assert.Equal(0, map.GoalRow);
            Assert.Equal(2, map.GoalColumn);
            Assert.Equal(1, all);
        }
    }
}
