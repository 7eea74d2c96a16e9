/*
 * Opens the main window and points its private file name at a level written to disk. It then works
 * the menu items and buttons, reading private controls by reflection to check the labels, log,
 * move buttons and floor drawing after a reset, a manual move and an automatic move to the goal.
 */
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DrameVio.Tests
{
    public class MainFormTests
    {
        static T Get<T>(Main form, string name)
        {
            // Fetches a private instance field of the form by name. A wrong name makes GetField
            // return null and so throws NullReferenceException; a wrong type throws
            // InvalidCastException.
            return (T)typeof(Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void ResetShowsTheLevelAndManualMovesAreCounted()
        {
            using (Main form = new Main())
            {
                form.Show();
                typeof(Main).GetField("fileName", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(form, Level.Write("1 1 1 1", "1 2 0 3 0 4", "1 1 1"));
                ToolStripMenuItem reset = Get<ToolStripMenuItem>(form, "resetToolStripMenuItem");
                // Reset reloads the map from fileName. The first click shows the level, and the
                // second click restores the robot's start and clears the move count and log.
                reset.PerformClick();

                Assert.Equal("Floor Size: 6 columns X 3 rows", Get<Label>(form, "lblFloorSize").Text);
                Assert.Equal("Targets Remaining:1", Get<Label>(form, "lblNumTargets").Text);
                // The location reads column first, then row, as the move east to 2,1 shows.
                Assert.Equal("Robot Location: 1,1", Get<Label>(form, "lblRobotLocation").Text);

                ToolStripMenuItem toggle = Get<ToolStripMenuItem>(form, "tsmiEnableManualMovementToggle");
                Button east = Get<Button>(form, "btnMoveEast");
                Assert.False(east.Visible);
                toggle.PerformClick();
                Assert.True(east.Visible);
                Assert.True(Get<Button>(form, "btnMoveNorth").Visible);
                Assert.True(Get<Button>(form, "btnMoveSouth").Visible);
                Assert.True(Get<Button>(form, "btnMoveWest").Visible);
                Assert.Equal("Disable Manual Movement", toggle.Text);

                east.PerformClick();
                Assert.Equal("Robot Location: 2,1", Get<Label>(form, "lblRobotLocation").Text);
                Assert.Equal("Total Moves: 1", Get<Label>(form, "lblMoveCount").Text);
                Assert.Equal("1: Robot moved to 2, 1\n", Get<RichTextBox>(form, "rtbLog").Text);

                reset.PerformClick();
                Assert.Equal("Total Moves: 0", Get<Label>(form, "lblMoveCount").Text);
                Assert.Equal("", Get<RichTextBox>(form, "rtbLog").Text);
                Assert.Equal("Robot Location: 1,1", Get<Label>(form, "lblRobotLocation").Text);
            }
        }

        [Fact]
        public void SearchMovesTheRobotOnTheFormsThread()
        {
            // Makes any access to a control from a thread other than the one that created it
            // throw, so a robot move that touched the form from another thread would throw.
            Control.CheckForIllegalCrossThreadCalls = true;
            using (Main form = new Main())
            {
                form.Show();
                typeof(Main).GetField("fileName", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(form, Level.Write("2 4 0 4"));
                Get<ToolStripMenuItem>(form, "resetToolStripMenuItem").PerformClick();

                // The form's own handlers for the search's end show message boxes.
                AITestFunctions ai = Get<AITestFunctions>(form, "testAI");
                // Clears each event's backing delegate by reflection, which drops every handler
                // the form added before the test subscribes its own.
                foreach (string name in new[] { "robotReachedDestination", "errorTryingToMoveRobot" })
                    typeof(AITestFunctions).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ai, null);
                bool reached = false;
                ai.robotReachedDestination += (s, e) => reached = true;

                Get<ToolStripMenuItem>(form, "moveToGoalToolStripMenuItem").PerformClick();
                Stopwatch clock = Stopwatch.StartNew();
                // Pumps window messages so that work queued to the form's thread can run. It gives
                // up after ten seconds, and the assertion on reached then fails.
                while (!reached && clock.ElapsedMilliseconds < 10000)
                    Application.DoEvents();

                Assert.True(reached);
                Assert.Equal("Robot Location: 3,0", Get<Label>(form, "lblRobotLocation").Text);
                Assert.Equal("Total Moves: 3", Get<Label>(form, "lblMoveCount").Text);
                // The goal the robot passed over is drawn again.
                int tile = Get<Panel>(form, "pnlFloorPlan").Width / 4;
                Assert.Equal(Color.Green.ToArgb(), Get<Bitmap>(form, "imgFloor").GetPixel(tile + tile / 2, tile / 2).ToArgb());
            }
        }
    }
}
