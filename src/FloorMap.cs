using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace DrameVio {
    /// <summary>
    /// Holds the level as rows of string tokens, with rows of possibly different lengths, plus the
    /// robot position, the live goal and the remaining target count.
    /// </summary>
    class FloorMap {
        #region Variables
        // Object attributes
        int numRows = 0;
        int maxRowLength = 0;
        /// <summary>
        /// -1 means no robot has been found in the loaded level.
        /// </summary>
        int robotRow = -1;
        int robotColumn = -1;
        /// <summary>
        /// Set only when a push leaves a target on an ordinary cell, for moveTarget handlers to
        /// read.
        /// </summary>
        int targetNewRow = -1;
        int targetNewColumn = -1;
        /// <summary>
        /// Updated only when the robot steps off a goal cell, so it can be read by redrawGoal
        /// handlers.
        /// </summary>
        int goalRow = -1;
        int goalColumn = -1;
        int numTargets = 0;
        /// <summary>
        /// The robot token overwrites the goal token in the grid, so this flag is the only record
        /// that a goal lies under the robot.
        /// </summary>
        bool robotIsOnGoal = false;
        /// <summary>
        /// Starts true so no win is announced before a level with targets is loaded.
        /// </summary>
        bool finished = true;
        /// <summary>
        /// Cleared only when the dialog picks a file, so a level opened by name reports multiple
        /// robots just once until then.
        /// </summary>
        bool multipleRobotMessageSent = false;
        string fileName = "";
        // Object constants
        public const string EMPTY = "0";
        const string WALL = "1";
        const string ROBOT = "2";
        const string TARGET = "3";
        const string GOAL = "4";
        #endregion

        #region Variables that don't have a set
        // Array stores the file data as two dimensional array
        List<string[]> floorMap;
        #endregion

        // Window refereshing events
        public event EventHandler OpenDocument;
        public event EventHandler UpdateCaption;
        // Player related events
        public event EventHandler moveRobot;
        public event EventHandler moveTarget;
        // Floor map related events
        public event EventHandler redrawGoal;
        // Player competition related events
        public event EventHandler targetReachedGoal;
        public event EventHandler allTargetsReachedGoal;
        // Sundry events
        public event EventHandler multipleRobotsDetectedInFile;

        // Get the size of the array for use by AI to determine the size.
        public int NumRows {
            get { return this.numRows; }
        }

        // Get the size of the array for use by AI to determine the size.
        public int NumColumns {
            get { return this.maxRowLength; }
        }

        // Gives the AI access to the floor map.
        public List<string[]> FloorLayout {
            get { return floorMap; }
        }

        // Get the robot's row.
        public int RobotRow {
            get { return robotRow; }
        }

        // Get the robot's column.
        public int RobotColumn {
            get { return robotColumn; }
        }

        // Get the target's new row.
        public int TargetNewRow {
            get { return targetNewRow; }
        }

        // Get the target's new column.
        public int TargetNewColumn {
            get { return targetNewColumn; }
        }

        // Get the target's new goal's row.
        public int GoalRow {
            get { return goalRow; }
        }

        // Get the target's new goal's column.
        public int GoalColumn {
            get { return goalColumn; }
        }

        // Get the number of targets left.
        public int NumTargets {
            get { return numTargets; }
        }

        // Get the current file name.
        public string GetFileName {
            get { return fileName; }
        }

        #region Player movement functions
        // Each direction, robot can move in. To move the robot, 
        // firstly, we determine if the new position is a valid 
        // position to move to. If it is, the robot is zero'ed at 
        // its current position in the array, and the approriate 
        // row/column direction is moved.

        // Then, if the new position is a target, it will move the target, 
        // then set the robot in that potisions. If the robot was at the goal, 
        // it will be reset to the goal. If the target is pushed onto the goal, 
        // the target will be removed form the game and will 
        // decriment the number of targets to find since there will be one less.
        public bool moveRobotNorth( bool canMoveTarget = true ) {
            // The next row up.
            int newRow = robotRow - 1;
            // Check if this is a valid location to move in, else return faile.
            if ( !isValidLocation( newRow, robotColumn ) ) return false;
            // Check the piece to the north. If it is a wall, prevent the move.
            if ( isWallOccupyingSpace( newRow, robotColumn ) ) return false;
            // Check if the space north is a target and if it can be moved then.
            if ( isMovingTarget( newRow, robotColumn ) ) {
                // With pushing disabled a target blocks the move like a wall does.
                if ( !canMoveTarget ) return false;
                // The pushed target goes two rows up; if it cannot move, the robot stays put and
                // nothing changes.
                if ( !moveTargetNewLocation( newRow - 1, robotColumn ) ) return false;
            }
            // Pass control to helper function to move a robot for this direction.
            bool redrawGoal = moveRobotOffSpaceCheckGoalRedrawCall();
            // Update the state of the floor map with the new robot position.
            robotRow--;
            // Finish up the requirements of moving the robot.
            completeRobotMoveAction( redrawGoal );
            // Report success.
            return true;
        }

        // ----------------------------------------------------------------- SOUTH
        public bool moveRobotSouth( bool canMoveTarget = true ) {
            // The row below the robot.
            int newRow = robotRow + 1;
            // Check if this is a valid location to move in, else return faile.
            if ( !isValidLocation( newRow, robotColumn ) ) return false;
            // Check the piece to the south. If it is a wall, prevent the move.
            if ( isWallOccupyingSpace( newRow, robotColumn ) ) return false;
            // Check if the space south is a target and if it can be moved then.
            if ( isMovingTarget( newRow, robotColumn ) ) {
                if ( !canMoveTarget ) return false;
                // The target lands two rows below the robot's current row.
                if ( !moveTargetNewLocation( newRow + 1, robotColumn ) ) return false;
            }
            // Pass control to helper function to move a robot for this direction.
            bool redrawGoal = moveRobotOffSpaceCheckGoalRedrawCall();
            // Update the state of the floor map with the new robot position.
            robotRow++;
            // Finish up the requirements of moving the robot.
            completeRobotMoveAction( redrawGoal );
            // Report success.
            return true;
        }

        // ----------------------------------------------------------------- EAST
        public bool moveRobotEast( bool canMoveTarget = true ) {
            // The column to the east of the robot.
            int newColumn = robotColumn + 1;
            // Check if this is a valid location to move in, else return faile.
            if ( !isValidLocation( robotRow, newColumn ) ) return false;
            // Check the piece to the east. If it is a wall, prevent the move.
            if ( isWallOccupyingSpace( robotRow, newColumn ) ) return false;
            // Check if the space east is a target and if it can be moved then.
            if ( isMovingTarget( robotRow, newColumn ) ) {
                if ( !canMoveTarget ) return false;
                // The target lands two columns east of the robot.
                if ( !moveTargetNewLocation( robotRow, newColumn + 1 ) ) return false;
            }
            // Pass control to helper function to move a robot for this direction.
            bool redrawGoal = moveRobotOffSpaceCheckGoalRedrawCall();
            // Update the state of the floor map with the new robot position.
            robotColumn++;
            // Finish up the requirements of moving the robot.
            completeRobotMoveAction( redrawGoal );
            // Report success.
            return true;
        }

        // ----------------------------------------------------------------- WEST
        public bool moveRobotWest( bool canMoveTarget = true ) {
            // The column to the west of the robot.
            int newColumn = robotColumn - 1;
            // Check if this is a valid location to move in, else return faile.
            if ( !isValidLocation( robotRow, newColumn ) ) return false;
            // Check the piece to the west. If it is a wall, prevent the move.
            if ( isWallOccupyingSpace( robotRow, newColumn ) ) return false;
            // Check if the space west is a target and if it can be moved then.
            if ( isMovingTarget( robotRow, newColumn ) ) {
                if ( !canMoveTarget ) return false;
                // The target lands two columns west of the robot.
                if ( !moveTargetNewLocation( robotRow, newColumn - 1 ) ) return false;
            }
            // Pass control to helper function to move a robot for this direction.
            bool redrawGoal = moveRobotOffSpaceCheckGoalRedrawCall();
            // Update the state of the floor map with the new robot position.
            robotColumn--;
            // Finish up the requirements of moving the robot.
            completeRobotMoveAction( redrawGoal );
            // Report success.
            return true;
        }

        // Complete the actions required to move the robot.
        private void completeRobotMoveAction( bool redrawGoal ) {
            // If the robot moved onto the goal, update 
            // the robot state to reflect the new state.
            if ( isGoalOccupyingSpace( robotRow, robotColumn ) ) robotIsOnGoal = true;
            // Add the robot to the game and update the status bar.
            floorMap[robotRow][robotColumn] = ROBOT;
            // The grid already holds the robot at its new cell when handlers run.
            if ( moveRobot != null ) moveRobot( this, EventArgs.Empty );
            // Check if the game has been completed for the win message.
            checkFinished();
            // Determine if the goal needs to be redrawn and the event sent again.
            if ( redrawGoal ) makeRedrawGoalCall();
        }

        // Sends the message that the level has been finished.
        private void checkFinished() {
            // Only a level that began with targets can be won, and the win event fires once per
            // load.
            if ( !finished && numTargets == 0 ) {
                finished = true;
                if ( allTargetsReachedGoal != null ) allTargetsReachedGoal( this, EventArgs.Empty );
            }
        }

        // Move the target to the new position.
        private bool moveTargetNewLocation( int row, int column ) {
            // Check if this is a valid location to move in, else return faile.
            if ( !isValidLocation( row, column ) ) return false;
            // Check the piece at the new position. If it is a wall, prevent the move.
            if ( isWallOccupyingSpace( row, column ) ) return false;
            // Check the piece at the new position. If it is a target, prevent the move.
            if ( isMovingTarget( row, column ) ) return false;
            // This then checks if the target has been dropped onto the goal.
            if ( isGoalOccupyingSpace( row, column ) ) {
                // Reduce the number of targets since the goal has been recovered.
                numTargets--;
                // Trigger an event since this has occurred.
                if ( targetReachedGoal != null ) targetReachedGoal( this, EventArgs.Empty );
            } else {
                // Place the target on the map using the position. The position will be used to
                // get this position in the moveTarget event below.
                floorMap[row][column] = TARGET;
                // The target token is placed before the event so handlers see it at its new cell.
                targetNewRow = row;
                targetNewColumn = column;
                // A target pushed onto a goal raises targetReachedGoal instead and is not written,
                // so the goal token stays and the target leaves the grid.
                if ( moveTarget != null ) moveTarget( this, EventArgs.Empty );
            }
            // Return the message that this is a valid location.
            return true;
        }

        // This function checks whether or not the robot is at the goal, and 
        // will if so, removes the robot by placing the goal symbol in its 
        // place, updates the new position and returns true. Else, it will 
        // zero the position the robot is removed from and return false.
        private bool moveRobotOffSpaceCheckGoalRedrawCall() {
            // Test to see if the robot was at the goal and if it was, set the goal
            // at the position being vacated position, else zero out the position.
            if ( robotIsOnGoal ) {
                // Restores the goal token hidden under the robot, so the goal can be reused or
                // drawn again.
                floorMap[robotRow][robotColumn] = GOAL;
                goalRow = robotRow;
                goalColumn = robotColumn;
                robotIsOnGoal = false;
                return true;
            } else {
                // The vacated cell becomes empty; a target that was pushed has already been
                // written ahead.
                floorMap[robotRow][robotColumn] = EMPTY;
                return false;
            }
        }

        // Sends a message to BAS to redraw the goal.
        private void makeRedrawGoalCall() {
            if ( redrawGoal != null ) redrawGoal( this, EventArgs.Empty );
        }

        // Returns true or false if the position being occupied is a wall.
        private bool isWallOccupyingSpace( int rowIndex, int columnIndex ) {
            // Callers must check bounds first, as this indexes the grid directly.
            if( floorMap[ rowIndex ][ columnIndex ] == WALL ) {
                return true;
            }
            return false;
        }

        // Returns true or false if the position being occupied is the goal.
        private bool isGoalOccupyingSpace( int rowIndex, int columnIndex ) {
            // Callers must check bounds first, as this indexes the grid directly.
            return ( floorMap[rowIndex][columnIndex] == GOAL );
        }
        #endregion

        // Determine that the row and column indexes given are inside the floor map. This helps 
        // when the rows of the file don't all have the same length.
        public bool isValidLocation( int rowIndex, int columnIndex ) {
            // Test whether rows requested are within array row bounds.
            if ( rowIndex >= numRows || rowIndex < 0 ) {
                // Negative indices are refused, so the -1 robot position of a level without a
                // robot never reaches the grid.
                return false;
            // Test if the column is outside the rows column-length.
            // This or OR'ed since each scenario would return true/false.
            } else if ( floorMap[rowIndex].Length <= columnIndex || columnIndex < 0 ) return false;
            else return true;
        }

        // Returns true if the piece at the given position is a target piece.
        public bool isMovingTarget( int row, int column ) {
            // Indexes directly; callers check the bounds first.
            if ( floorMap[row][column] == TARGET ) return true;
            else return false;
        }

        // This function opens a file either by user choosing one or through 
        // a method call specifying the name of the file.
        public bool Open( string newFileName = "" ) {
            // Prompt the user to select a file if one isn't specified.
            if ( string.IsNullOrEmpty( newFileName ) ) {
                // This displays the dialogue option for the user to open a new file.
                OpenFileDialog dlg = new OpenFileDialog {
                    InitialDirectory = Application.StartupPath
                };
                DialogResult result = dlg.ShowDialog();
                // A cancelled dialog leaves the current level and file name unchanged.
                if ( result != DialogResult.OK ) return false;
                newFileName = dlg.FileName;
                // Reset the message variable for multiple robots since a new level has been opened.
                multipleRobotMessageSent = false;
            }
            try {
                // Create a stream to read the file contents into memory.
                using ( StreamReader sr = new StreamReader( newFileName ) ) {
                    // These determine how data is broken up from the file.
                    string line;
                    // Tokens are separated by spaces; empty entries are dropped, so runs of spaces
                    // do not add cells.
                    char[] charToSplitOn = new char[] { ' ', '\n' };
                    // Create (or reset) the size of the floor map.
                    floorMap = new List<string[]>();
                    // Should only be called when opening a new file.
                    resetDataOnOpen();
                    // A blank line adds an empty row, which counts in numRows but no cell in it is
                    // valid.
                    int currentRowLength = 0;
                    while ( true ) {
                        // Read line until there is no more data.
                        line = sr.ReadLine();
                        if ( line == null ) {
                            break;
                        }
                        // Store row data into the array to avoid file IO further.
                        floorMap.Add( line.Split( charToSplitOn, StringSplitOptions.RemoveEmptyEntries ) );
                        // Find the length of the longest row.
                        currentRowLength = floorMap[numRows].Length;
                        // For example, rows of 5, 7 and 6 tokens give NumColumns 7.
                        if ( maxRowLength < currentRowLength ) maxRowLength = currentRowLength;
                        // Keep track of the floor map's number of rows.
                        numRows++;
                    }
                    // Find the robot and count the number of targets.
                    findRobotAndCountTargets();
                }
            }
            catch ( Exception ex ) {
                // If reading fails partway the grid is already replaced, so the map may hold a
                // partial level.
                MessageBox.Show( "Can't open file: " + newFileName + "\r\n" + ex.Message, Application.ProductName );
                return false;
            }
            // Store the file name in this class.
            fileName = newFileName;
            // OpenDocument and UpdateCaption fire only after the grid, robot and file name are all
            // set.
            if ( OpenDocument != null ) OpenDocument( this, EventArgs.Empty );
            if ( UpdateCaption != null ) UpdateCaption( this, EventArgs.Empty );
            return true;
        }

        // Call this when opening a new file.
        private void resetDataOnOpen() {
            // The target count is reset in findRobotAndCountTargets, which runs after the rows are
            // read.
            robotRow = -1;
            robotColumn = -1;
            numRows = 0;
            maxRowLength = 0;
            robotIsOnGoal = false;
            finished = true;
        }

        // This is for finding the robot since it wasn't found when creating the floorMap table.
        // It will also count the targets to see if the game is complete.
        private void findRobotAndCountTargets() {
            bool robotFound = false;
            numTargets = 0;
            for ( int row = 0; row < numRows; row++ ) {
                // Scans to the widest row; isValidLocation skips the columns a shorter row does
                // not have.
                for ( int column = 0; column < NumColumns; column++ ) {
                    if ( isValidLocation( row, column ) ) {
                        if ( floorMap[row][column] == ROBOT ) {
                            // Test if there has already been one robot found, if so
                            // there should be an error declared, replace the one which is
                            // not the first robot found with a wall.
                            if ( robotFound ) {
                                // Robots after the first in row-major order become walls, so only
                                // the first found robot can move.
                                floorMap[row][column] = WALL;
                                if ( !multipleRobotMessageSent ) {
                                    multipleRobotMessageSent = true;
                                    sendMultipleRobotMessage();
                                }
                            } else {
                                robotRow = row;
                                robotColumn = column;
                                robotFound = true;
                            }
                        }
                        // Count the number of targets available and test if the goal is complete.
                        if ( floorMap[row][column] == TARGET ) {
                            numTargets++;
                        }
                    }
                }
            }
            // With no targets finished stays true from the reset, so that level never raises the
            // win event.
            if ( numTargets > 0 ) finished = false;
        }

        // Sends a message to BAS that there is a problem with multiple robots in the level file.
        private void sendMultipleRobotMessage() {
            if ( multipleRobotsDetectedInFile != null ) multipleRobotsDetectedInFile( this, EventArgs.Empty );
        }
    }
}
