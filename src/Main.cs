/*
 * Displays a tile floor loaded by a FloorMap and shows a robot moving across it, moved by a search
 * started from the menu, by buttons or by keys. The floor is drawn into an off-screen bitmap,
 * which the panel's Paint handler copies onto the panel; single tiles are redrawn in that bitmap
 * and only their rectangle is invalidated. FloorMap raises events after opening a file, moving the
 * robot or a target and when targets reach the goal, and the form's handlers read FloorMap's
 * properties to update the bitmap, labels and move log. The form keeps its own copy of the robot
 * and goal cells, taken while drawing the whole map, because drawMoveRobot needs the old robot
 * cell to blank it before the new one is drawn. The menu search runs on a BackgroundWorker and is
 * handed the goal cell the form last recorded, so a file must be opened and drawn first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrameVio
{
    public partial class Main : Form
    {
        /// <summary>
        /// Conatiner for FloorMap
        /// Responsible for fetching information on Floor Layout
        /// </summary>
        private FloorMap floorMap;

        /// <summary>
        /// Runs the search that moves the robot through floorMap; its failure and arrival events
        /// are shown as message boxes.
        /// </summary>
        private AITestFunctions testAI;

        /// <summary>
        /// Container for image of the Floor
        /// </summary>
        private Bitmap imgFloor;

        /// <summary>
        /// Contains graphics of the floor
        /// </summary>
        private Graphics imgFloorGraphics;

        #region Integer Constants
        /// <summary>
        /// Length of currentBrush; drawEntireFloorMap draws any cell value at or above it, or below
        /// zero, as a wall.
        /// </summary>
        private const int NUMBRUSHES = 5;

        /// <summary>
        /// Cell codes as stored in FloorMap.FloorLayout; each code is also the index of its brush
        /// in currentBrush, so the codes must stay within 0 to NUMBRUSHES - 1.
        /// </summary>
        private const int EMPTY = 0;
        private const int WALL = 1;
        private const int ROBOT = 2;
        private const int TARGET = 3;
        private const int GOAL = 4;
        #endregion Integer Constants

        #region Goal Row/Col Member Variables
        /// <summary>
        /// Row location of the goal location
        /// </summary>
        private int goalRow = -1;

        /// <summary>
        /// Column location of the goal location
        /// </summary>
        private int goalColumn = -1;

        #endregion Goal Row/Col Member Variables

        /// <summary>
        /// Refreshed from floorMap each time calculateTileSize runs; the loops in
        /// drawEntireFloorMap and drawGridLines depend on that call having just set them.
        /// </summary>
        private int totalRows;
        private int totalColumns;

        /// <summary>
        /// Member variable to hold the row location for the robot
        /// </summary>
        private int robotRow;

        /// <summary>
        /// Member variable to hold the column location for the robot
        /// </summary>
        private int robotColumn;

        // indicates if a file has been opened this session
        private bool isFileOpen = false;

        /// <summary>
        /// Name FloorMap reports after an open; Reset passes it back to Open. Before any open it is
        /// empty, so Reset then calls Open with the same empty string the Open menu item uses.
        /// </summary>
        private string fileName = "";

        #region Brushes setup
        private Brush[] currentBrush;   // holds all the brushes in an array format
        private Brush brushEmpty = new SolidBrush(Color.WhiteSmoke);
        private Brush brushWall = new SolidBrush(Color.Black);
        private Brush brushRobot = new SolidBrush(Color.Cyan);
        private Brush brushTarget = new SolidBrush(Color.Maroon);
        private Brush brushGoal = new SolidBrush(Color.Green);
        /// <summary>
        /// Not part of currentBrush because grid lines are not a cell code; drawGridLines uses it
        /// directly.
        /// </summary>
        private Brush brushGrid = new SolidBrush(Color.LightGray);


        #endregion Brushes setup

        /// <summary>
        /// Toggles built in manual robot navigation mode
        /// </summary>
        private bool manualMovementEnabled = false;

        /// <summary>
        /// Keeps track of number of times the robot has moved.
        /// Moving from one tile to the next is one unit of work
        /// </summary>
        private int moveCount = 0;
        
        public Main()
        {
            // Must run first: the bitmap below is sized from pnlFloorPlan, which exists only after
            // this call.
            InitializeComponent();
            floorMap = new FloorMap();
            testAI = new AITestFunctions();
            

            // set's the brushes to be used in the main form.
            currentBrush = new Brush[NUMBRUSHES];
            currentBrush[EMPTY] = brushEmpty;
            currentBrush[WALL] = brushWall;
            currentBrush[ROBOT] = brushRobot;
            currentBrush[TARGET] = brushTarget;
            currentBrush[GOAL] = brushGoal;

            // Create some images to be used in the Floor panel
            imgFloor = new Bitmap(pnlFloorPlan.Width, pnlFloorPlan.Height);
            // Stays blank until a file is opened; drawEntireFloorMap disposes it and makes a new
            // one at the panel's current size.
            imgFloorGraphics = Graphics.FromImage(imgFloor);

            // clear the image.
            pnlFloorPlan.Invalidate();

            #region Subscribing to FloorMap Events
            // The handlers take plain EventArgs and read the new state back from floorMap's
            // properties, so those properties must already be updated when each event is raised.
            floorMap.OpenDocument += updateFloorMapOnOpen;
            floorMap.UpdateCaption += updateStatsLables;
            floorMap.targetReachedGoal += updatelblNumTargets;
            floorMap.allTargetsReachedGoal += allTargetsAtGoal;
            floorMap.multipleRobotsDetectedInFile += displayMultipleRobotMessage;
            // Each firing of moveRobot counts as one move in moveCount.
            floorMap.moveRobot += drawMoveRobot;
            floorMap.moveTarget += drawMoveTarget;
            floorMap.redrawGoal += redrawGoalLocation;
            #endregion Subscribing to FloorMap Events

            #region Subscribing to testAI events
            testAI.errorTryingToMoveRobot += errorTryingToMoveRobot;
            testAI.robotReachedDestination += robotReachedDestination;
            #endregion Subscribing to testAI events

        }

        #region FloorMap Event Handlers

        private void drawMoveRobot(Object sender, EventArgs e)
        {
            // The search raises this on its worker thread; the controls are updated on the form's.
            if (InvokeRequired)
            {
                // Invoke blocks the worker until the form's thread has drawn this step, so the
                // search cannot get ahead of the displayed position.
                Invoke(new EventHandler(drawMoveRobot), sender, e);
                return;
            }
            // Order matters: the old cell held in robotRow and robotColumn is blanked before they
            // are overwritten from floorMap. Example: on the fifth move from row 2, column 3 to
            // row 1, column 3, tile (2,3) is blanked, the log gets "5: Robot moved to 3, 1" and
            // tile (1,3) is filled cyan.
            moveCount++;
            lblMoveCount.Text = "Total Moves: " + moveCount;
            drawOverSpace(EMPTY, robotRow, robotColumn);
            updateLogWithMove("Robot", floorMap.RobotRow, floorMap.RobotColumn);
            robotRow = floorMap.RobotRow;
            robotColumn = floorMap.RobotColumn;
            drawOverSpace(ROBOT, robotRow, robotColumn);
            updatelblRobotLocation(robotRow, robotColumn);
        }

        private void updateLogWithMove(String movedObject, int newRow, int newColumn)
        {
            // Coordinates are written column first, then row, matching lblRobotLocation. Setting
            // Text fires TextChanged, which runs rtbLogAutoScroll.
            rtbLog.Text += moveCount + ": " + movedObject + " moved to " + newColumn + ", " + newRow + "\n";
        }

        private void allTargetsAtGoal(Object sender, EventArgs e)
        {
            MessageBox.Show("All targets have reached a goal. \nCompleted in " + moveCount + " moves");
        }

        private void updatelblRobotLocation(int row, int column)
        {
            // resetRobotData passes -1, -1, which leaves only the caption; a cell with both values
            // zero or more is shown as column,row.
            if (row >= 0 && column >= 0)
                lblRobotLocation.Text = "Robot Location: " + column + "," + row;
            else
                lblRobotLocation.Text = "Robot Location:";
        }

        private void drawOverSpace(int brushType, int row, int column)
        {
            // The +1 offsets and the smaller size keep the fill inside the one-pixel grid lines on
            // each multiple of the tile size. Example: tile size 20 at column 3, row 2 fills a 19
            // by 19 square at 61, 41.
            int x = calculateCoordinate(column) +1;
            int y = calculateCoordinate(row) +1;

            int tileSize = calculateTileSize();
            tileSize = tileSize - 1;
            Rectangle tileRectangle = new Rectangle(x, y, tileSize, tileSize);
            imgFloorGraphics.FillRectangle(currentBrush[brushType], x, y, tileSize, tileSize);
            // Only this tile's rectangle is marked for repainting, not the whole panel.
            pnlFloorPlan.Invalidate(tileRectangle);
        }

        private void drawMoveTarget(Object sender, EventArgs e)
        {
            // Drawn and logged at FloorMap's new target cell; this handler does not add to
            // moveCount, so its log line carries the robot's current move number.
            drawOverSpace(TARGET, floorMap.TargetNewRow, floorMap.TargetNewColumn);
            updateLogWithMove("Target", floorMap.TargetNewRow, floorMap.TargetNewColumn);
        }

        private void redrawGoalLocation(Object sender, EventArgs e)
        {
            // Also raised by the search's worker thread when the robot steps off a goal.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(redrawGoalLocation), sender, e);
                return;
            }
            drawOverSpace(GOAL, floorMap.GoalRow, floorMap.GoalColumn);
        }

        private void fileOpenClick(Object sender, EventArgs e)
        {
            // Clears the counters and log so moves counted for the newly opened floor start from
            // zero; the empty name is passed to FloorMap as is.
            resetRobotData();
            floorMap.Open("");
        }

        private void resetRobotData()
        {
            moveCount = 0;
            lblMoveCount.Text = "Total Moves: " + moveCount;
            rtbLog.Text = "";
            // -1 marks no known robot cell until drawEntireFloorMap finds a ROBOT code.
            robotRow = -1;
            robotColumn = -1;
            updatelblRobotLocation(robotRow, robotColumn);
        }
        private void updateFloorMapOnOpen(Object sender, EventArgs e)
        {
            // Enables the manual move handlers; nothing in this class sets it back to false.
            isFileOpen = true;
            
            fileName = floorMap.GetFileName;

            drawEntireFloorMap();
        }

        /// <summary>
        /// Determines the size of each tile on the floor
        /// to display rows of different lengths all at the same relative scale.
        /// </summary>
        /// <returns>size of each tile in the floor</returns>
        private int calculateTileSize()
        {
            // Takes the smaller per-cell size so the whole grid fits with square tiles. Example: a
            // 655 by 589 panel with 10 rows and 20 columns gives 58 by rows and 32 by columns, so
            // tiles are 32 pixels. Both counts are divisors, so there must be at least one row and
            // one column.
            totalRows = floorMap.NumRows;
            totalColumns = floorMap.NumColumns;

            int yDiff = pnlFloorPlan.Height / totalRows;
            int xDiff = pnlFloorPlan.Width / totalColumns;
            return (xDiff < yDiff) ? xDiff : yDiff;
        }

        /// <summary>
        /// Gets the tile size anew on every call; drawOverSpace uses this overload, while the
        /// full-map loops pass a size computed once.
        /// </summary>
        private int calculateCoordinate(int input)
        {
            return input*calculateTileSize();
        }

        private int calculateCoordinate(int input, int tileSize)
        {
            return input * tileSize;
        }
        private void drawEntireFloorMap()
        {
            // resets and clears the background image and gets the graphics ready to draw.
            imgFloorGraphics.Dispose();
            // The old Graphics and Bitmap are disposed before replacements are made, so each open
            // starts from a fresh image at the panel's current size.
            imgFloor.Dispose();
            imgFloor = new Bitmap(pnlFloorPlan.Width, pnlFloorPlan.Height);
            imgFloorGraphics = Graphics.FromImage(imgFloor);

            int tileSize = calculateTileSize();
            // draws tile with the corresponding color.
            for (int row = 0; row < totalRows; row++)
            {
                for (int col = 0; col < totalColumns; col++)
                {
                    int x = calculateCoordinate(col, tileSize);
                    int y = calculateCoordinate(row, tileSize);


                    // Cells FloorMap does not accept as valid are drawn as walls through the
                    // string "1", and a null or empty string keeps this default. A non-numeric
                    // string makes Convert.ToInt32 throw.
                    int brushType = WALL;   // default, set to 1 (WALL)
                    string content = "";
                    if (floorMap.isValidLocation(row, col))
                        content = floorMap.FloorLayout[row][col];
                    else
                        content = "1";

                    if (content != null && content != "")
                        brushType = Convert.ToInt32(content);

                    // Out-of-range values, such as 7 or -2, are drawn as walls.
                    if (brushType >= NUMBRUSHES || brushType < 0)   // invalid brushType was found, setting to WALL
                    {
                        brushType = WALL;
                    }

                    // Each ROBOT or GOAL cell overwrites the stored cell, so if several appear,
                    // the last one in row-then-column order is kept.
                    if (brushType == ROBOT)
                    {
                        robotRow = row;
                        robotColumn = col;
                        updatelblRobotLocation(robotRow, robotColumn);
                    }
                    if (brushType == GOAL)
                    {
                        goalRow = row;
                        goalColumn = col;
                    }
                    // Fills the full tile; drawGridLines then draws over each tile's top and left
                    // edge.
                    imgFloorGraphics.FillRectangle(currentBrush[brushType], x, y, tileSize, tileSize);
                }
            }

            drawGridLines();
            
            // triggers the paint event.
            pnlFloorPlan.Invalidate();

        }

        private void displayMultipleRobotMessage(Object sender, EventArgs e)
        {
            MessageBox.Show("Multiple robots detected in file. Only using first robot found in file. Other robots will be treated as walls.");
        }

        private void updateStatsLables(Object sender, EventArgs e)
        {
            // Shown as columns by rows, for example "Floor Size: 20 columns X 10 rows".
            lblFloorSize.Text = "Floor Size: " + floorMap.NumColumns + " columns X " + floorMap.NumRows + " rows";
            lblNumTargets.Text = "Targets Remaining:" + floorMap.NumTargets;
        }

        private void updatelblNumTargets(Object sender, EventArgs e)
        {
            rtbLog.Text += "A target reached the goal\n" + floorMap.NumTargets + " target blocks remaining.\n";
            lblNumTargets.Text = "Targets Remaining:" + floorMap.NumTargets;
        }
        #endregion FloorMap Event Handlers
        private void moveRobotNorth(Object sender, EventArgs e)
        {
            // Each move handler does nothing until a file has been opened.
            if (isFileOpen)
                floorMap.moveRobotNorth(true);
        }
        private void moveRobotSouth(Object sender, EventArgs e)
        {
            if (isFileOpen)
                floorMap.moveRobotSouth(true);
        }
        private void moveRobotEast(Object sender, EventArgs e)
        {
            if (isFileOpen)
                floorMap.moveRobotEast(true);
        }
        private void moveRobotWest(Object sender, EventArgs e)
        {
            if (isFileOpen)
                floorMap.moveRobotWest(true);
        }

        private void fileReset(Object sender, EventArgs e)
        {
            resetRobotData();
            // Clears counters and log, then reloads the floor from the remembered name.
            floorMap.Open(fileName);
        }

        private void rtbLogAutoScroll(Object sender, EventArgs e)
        {
            // Moving the caret to the end and scrolling to it keeps the newest log line in view
            // after each append.
            rtbLog.SelectionStart = rtbLog.Text.Length;
            rtbLog.ScrollToCaret();
        }

        private void drawGridLines()
        {
            int tileSize = calculateTileSize();
            // Using <= draws one more line than there are tiles, closing the right and bottom
            // borders. Example: 3 rows at 20 pixels puts horizontal lines at 0, 20, 40 and 60,
            // each totalColumns * tileSize long.
            for (int row = 0; row <= totalRows; row++)
            {
                int x = 0;
                int y = calculateCoordinate(row, tileSize);
                imgFloorGraphics.FillRectangle(brushGrid, x, y, totalColumns * tileSize, 1);
            }
            for (int col = 0; col <= totalColumns; col++)
            {
                int x = calculateCoordinate(col, tileSize);
                int y = 0;
                imgFloorGraphics.FillRectangle(brushGrid, x, y, 1, totalRows * tileSize);

            }
        }


        private void pnlFloorPlanPaint(object sender, PaintEventArgs e)
        {
            // Creates graphics and draws the background image on the panel..
            Graphics g = pnlFloorPlan.CreateGraphics();
            
            // Copies the whole off-screen bitmap at the panel's origin, however small the
            // invalidated area was.
            g.DrawImage(imgFloor, 0, 0);
            g.Dispose();

        }

        /// <summary>
        /// Test AI Object to move the robot across all open tiles less then 1 move to the goal location
        /// </summary>
        /// <param name="sender">the object that called this event</param>
        /// <param name="e">the event argument</param>
        private void testMoveRobotToGoal(Object sender, EventArgs e)
        {
            // The search runs off the UI thread; drawMoveRobot and redrawGoalLocation pass its moves
            // back to the form's thread.
            BackgroundWorker bg = new BackgroundWorker();
            // goalRow and goalColumn are read when the lambda runs, so they hold the goal cell
            // from the last full redraw; before any file is drawn they are -1.
            bg.WorkerReportsProgress = true;
            bg.DoWork += (object o, DoWorkEventArgs args) => {
                testAI.depthFirstSearchRobot(floorMap,goalRow,goalColumn);
            };

            // The worker is not kept; the search reports back only through floorMap and testAI
            // events.
            bg.RunWorkerAsync();
            
         


        }

        #region test AI Functions
        private void errorTryingToMoveRobot(Object sender, EventArgs e)
        {
            MessageBox.Show("Error trying to move robot. Stopping now");
        }

        private void robotReachedDestination(Object sender, EventArgs e)
        {
            MessageBox.Show("Robot reached goal location");
        }
        #endregion test AI Functions

        #region KeyDown handlers
        protected override Boolean IsInputKey(Keys keyData)
        {
            // Arrow keys, plain or with Shift, are claimed as input keys so they reach OnKeyDown
            // instead of moving focus between controls.
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true; // returning true will cause the KeyDown event to fire
                case Keys.Shift | Keys.Left:
                case Keys.Shift | Keys.Up:
                case Keys.Shift | Keys.Right:
                case Keys.Shift | Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Keys are ignored unless manual movement is on. Arrows and W, A, S, D call the same
            // handlers as the buttons, which still need an open file; KeyCode has no modifier
            // bits, so Shift with an arrow moves the same way.
            if (manualMovementEnabled)
            {
                switch (e.KeyCode)
                {
                    case Keys.Left:
                    case Keys.A:
                        moveRobotWest(this, e);
                        break;
                    case Keys.Right:
                    case Keys.D:
                        moveRobotEast(this, e);
                        break;
                    case Keys.Up:
                    case Keys.W:
                        moveRobotNorth(this, e);
                        break;
                    case Keys.Down:
                    case Keys.S:
                        moveRobotSouth(this, e);
                        break;
                }
            }
        }
        #endregion KeyDown handlers

        #region Manual Movement Handlers
        private void toggleManualMovement(Object sender, EventArgs e)
        {
            // The flag and the buttons' Enabled and Visible state change together here and nowhere
            // else, so they stay in step; the menu text starts as "Enable" and is replaced on the
            // first click.
            if (manualMovementEnabled)
            {
                manualMovementEnabled = false;
                showHideManualControls(false);
                tsmiEnableManualMovementToggle.Text = "Enable Manual Movement";
            }
            else
            {
                manualMovementEnabled = true;
                showHideManualControls(true);
                tsmiEnableManualMovementToggle.Text = "Disable Manual Movement";
            }
        }

        private void showHideManualControls(Boolean state)
        {
            btnMoveEast.Enabled = state;
            btnMoveWest.Enabled = state;
            btnMoveNorth.Enabled = state;
            btnMoveSouth.Enabled = state;
            btnMoveEast.Visible = state;
            btnMoveWest.Visible = state;
            btnMoveNorth.Visible = state;
            btnMoveSouth.Visible = state;
        }
        #endregion Manual Movement Handlers
    }
}
