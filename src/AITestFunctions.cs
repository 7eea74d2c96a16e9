using System;
using System.Collections.Generic;

namespace DrameVio {
    /// <summary>
    /// Drives the robot through a FloorMap it does not own, moving it for real while searching, and
    /// reports the outcome only through the two events.
    /// </summary>
    class AITestFunctions {
        #region Pathfinding variables and events
        // Stores a copy of the floor map for manipulation by AI.
        FloorMap floorMap;

        // Stores the states of the floorMap during a search.
        List<string[]> stateArrayRobot;

        // Stores the maximum search depth to prevent run away recursive calls.
        int depthOfSearch;

        // Sends a message if an error has occurred trying to move the robot.
        public event EventHandler errorTryingToMoveRobot;

        // Send a message if the robot has reached its destination.
        public event EventHandler robotReachedDestination;

        // Constants used in visualisation of the tree, states available
        // Because G is Goal and V is Visited, collisions will not occur
        const string EMPTY = FloorMap.EMPTY, WALL = "1", ROBOT = "2", TARGET = "3", GOAL = "G", VISITED = "V";
        #endregion

        //=============================================================================    
        // DFS path finding for the robot
        // 
        // This algorithm checks the search depth first starting with north then going
        // counter clock wise. This is done so that for levels that are wide open, the robot 
        // does not go all the way to the bottom to find its way back to the goal.
        //
        //===========================================================================    
        public void depthFirstSearchRobot( FloorMap tempFloorMap, int goalRow, int goalColumn ) {
            // This method is called externally to get the group in a starting state.
            // Set this class to be the search state variables for use in recursion.
            floorMap = tempFloorMap;
            // The depth counter is never decremented on backtrack, so it caps the total number of
            // steps in one search at 100, not the depth of the current path.
            depthOfSearch = 0;
            // A fresh state grid per search, so visited marks from an earlier call never block a
            // later one.
            stateArrayRobot = new List<string[]>();
            // Create the visited/state array for the robot search, and add the goal pointer
            // to it so that the algorithm knows where to search for.
            for ( int rowIndex = 0; rowIndex < floorMap.NumRows; rowIndex++ ) {
                // Each row is cloned so that writing GOAL and VISITED here never alters the real
                // floor map that draws the level.
                stateArrayRobot.Add( (string[])floorMap.FloorLayout[ rowIndex ].Clone() );
            }
            // The goal cell is found by comparing the marker, not coordinates; a goal outside the
            // map throws here before any search starts.
            stateArrayRobot[ goalRow ][ goalColumn ] = GOAL;
            //=============================================================================
            //  Start the recursion to find the goal.
            //
            //  progressDFSRobot is called in such a way that goal is searched here. This 
            //  module then calls itself as necessary to find the goal. 
            //  
            //  If the goal is not found, the error message is send, else the robot thinks
            //  he is done his task and then sends the successful message.
            //=============================================================================
            if ( progressDFSRobot() ) {
                // Both outcomes are reported only by events, so a caller without a handler gets no
                // result from this method.
                eventRobotReacheDestination();
            } else {
                eventErrorTryingToMoveRobot();
            }
        }

        // This method is only called from depthFirstSearchRobot()
        public bool progressDFSRobot() {
            // Limit the depth of the search, since fringe stating of infinite trees and 
            // recursive calls don't play nice.
            depthOfSearch++;
            // Beyond 100 calls every further call fails at once, so a reachable but distant goal
            // can still end in the error event.
            if ( depthOfSearch > 100 ) {
                return false;
            }
            //=============================================================================
            //  Notice that there is a delay before each step of the search.
            //  This gives the animation of the robot given possible states to occupy as 
            //  the search for the goal continues through the floor map.
            //
            //  This implementation closes the node after is has been visited so that it 
            //  doesn't keep looping on itself. 
            //=============================================================================
            System.Threading.Thread.Sleep( 50 );
            //=============================================================================
            //  Check and see if the node is the goal? Return true if it is.
            //=============================================================================
            if ( stateArrayRobot[ floorMap.RobotRow ][ floorMap.RobotColumn ] == GOAL ) return true;
            // The cell is marked before any neighbour is tried, so backtracking into it later is
            // refused and cycles cannot recurse forever.
            stateArrayRobot[floorMap.RobotRow][floorMap.RobotColumn] = VISITED;
            //=============================================================================
            //  Now that the node isn't the goal, move in a directoin, and recall the 
            //  module until the goal it found. The call is sandwiched between attempting
            //  to move in a direction, and if it can, the call recursion call is made.
            //  
            //  If the goal cannot be found, there are no valid positions to move to, 
            //  and so the method should return false.
            //  
            //  All directions are checked to make sure that it is a valid location to 
            //  move to. The second layers is that if the location isn't a visited node, 
            //  the move is attempted. If that is the case, the robot moves in a direction, 
            //  and if the goal isn't found, the robot is moved back in the opposite direction.
            //=============================================================================
            //
            //  N O R T H
            //=============================================================================
            if ( floorMap.isValidLocation( floorMap.RobotRow - 1, floorMap.RobotColumn ) ) {
                // The neighbour index is safe only because isValidLocation passed; the grid rows
                // keep the same lengths as the floor map rows they were cloned from.
                if ( stateArrayRobot[ floorMap.RobotRow - 1 ][ floorMap.RobotColumn ] != VISITED ) {
                    // Passing false forbids pushing a target, so the search never moves pieces and
                    // moving back south always undoes the step exactly.
                    if ( floorMap.moveRobotNorth( false ) ) {
                        // On success the robot is left on the goal and the stack unwinds without
                        // moving it back.
                        if ( progressDFSRobot() ) return true;
                        // Undo uses true, but the cell just vacated is empty, so no push can
                        // happen on the way back.
                        floorMap.moveRobotSouth( true );
                    }
                }
            }
            //=============================================================================
            //  W E S T
            //=============================================================================
            if ( floorMap.isValidLocation( floorMap.RobotRow, floorMap.RobotColumn - 1 ) ) {
                // Same visited test as north, aimed at the cell to the west.
                if ( stateArrayRobot[ floorMap.RobotRow ][ floorMap.RobotColumn - 1 ] != VISITED ) {
                    // West is second in the order north, west, south, east, which sets which path
                    // is found first.
                    if ( floorMap.moveRobotWest( false ) ) {
                        if ( progressDFSRobot() ) return true;
                        // Moves back east to restore the robot position before the next direction
                        // is tried.
                        floorMap.moveRobotEast( true );
                    }
                }
            }
            //=============================================================================
            //  S O U T H
            //=============================================================================
            if ( floorMap.isValidLocation( floorMap.RobotRow + 1, floorMap.RobotColumn ) ) {
                if ( stateArrayRobot[ floorMap.RobotRow + 1 ][ floorMap.RobotColumn ] != VISITED ) {
                    // South is tried only after north and west have failed.
                    if ( floorMap.moveRobotSouth( false ) ) {
                        if ( progressDFSRobot() ) return true;
                        // Moves back north to restore the position for the east attempt.
                        floorMap.moveRobotNorth( true );
                    }
                }
            }
            //=============================================================================
            //  E A S T
            //=============================================================================
            if ( floorMap.isValidLocation( floorMap.RobotRow, floorMap.RobotColumn + 1 ) ) {
                if ( stateArrayRobot[ floorMap.RobotRow ][ floorMap.RobotColumn + 1 ] != VISITED ) {
                    // East is the last direction, so a dead end returns false after it.
                    if ( floorMap.moveRobotEast( false ) ) {
                        if ( progressDFSRobot() ) return true;
                        // Moves back west; the caller then tries its own remaining directions.
                        floorMap.moveRobotWest( true );
                    }
                }
            }
            //=============================================================================
            //  If no valid move was found, then the recursion should stop!
            //=============================================================================
            return false;
        }

        /// <summary>
        /// Greedy walk with no memory of visited cells; a wall that blocks both useful directions
        /// ends in the error event, never a detour. Unlike the search, these moves may push
        /// targets.
        /// </summary>
        public void moveRobotToGoal( FloorMap tempFloorMap, int goalRow, int goalColumn ) {
            // Moves the robot one step at a time towards the goal. When the robot is on the
            // goal's row or column it moves along it, otherwise it first reduces the smaller
            // of the two distances and falls back to the other direction if that move fails.
            floorMap = tempFloorMap;
            // If the robot already stands on the goal the loop is skipped and success is reported
            // with no move.
            while ( !isRobotAtGoal( goalRow, goalColumn ) ) {
                //=============================================================================
                //  Notice that there is a delay before each step.
                //  This gives the animation of the robot moving through the floor map.
                //=============================================================================
                System.Threading.Thread.Sleep( 50 );
                // Stores working copy of robot position.
                int robotRow = floorMap.RobotRow;
                // The position is captured once per step, but the distance test below reads the
                // live values, which are the same at that point.
                int robotColumn = floorMap.RobotColumn;
                // Check if there is no solution, exit withou finding.
                if ( robotRow < 0 || robotColumn < 0 ) return;
                // On the goal row only column moves can help, and the other axis is never tried as
                // a fallback here.
                if ( goalRow == robotRow ) {
                    if ( !moveRobotToCloserColumn( goalColumn ) ) {
                        eventErrorTryingToMoveRobot();
                        return;
                    }
                } else if ( goalColumn == robotColumn ) {
                    // On the goal column, a blocked row move ends the walk at once.
                    if ( !moveRobotToCloserRow( goalRow ) ) {
                        eventErrorTryingToMoveRobot();
                        return;
                    }
                } else {
                    // For example, robot at 2,2 and goal at 3,7: row distance 1 is below column
                    // distance 5, so the row step is tried first.
                    if ( Math.Abs( goalRow - floorMap.RobotRow ) < Math.Abs( goalColumn - floorMap.RobotColumn ) ) {
                        if ( !moveRobotToCloserRow( goalRow ) ) {
                            // The row step failed, so the column step is tried; both failing ends
                            // the walk.
                            if ( !moveRobotToCloserColumn( goalColumn ) ) {
                                eventErrorTryingToMoveRobot();
                                return;
                            }
                        }
                    } else {
                        // On equal distances the column step goes first.
                        if ( !moveRobotToCloserColumn( goalColumn ) ) {
                            if ( !moveRobotToCloserRow( goalRow ) ) {
                                eventErrorTryingToMoveRobot();
                                return;
                            }
                        }
                    }
                }
            }
            // Reached only when the loop ends with the robot on the goal.
            eventRobotReacheDestination();
        }
        #region Private methods

        // Send a message if the robot failed to reach its destination.
        private void eventErrorTryingToMoveRobot() {
            if ( errorTryingToMoveRobot != null ) errorTryingToMoveRobot( this, EventArgs.Empty );
        }

        // Send a message if the robot has reached its destination.
        private void eventRobotReacheDestination() {
            if ( robotReachedDestination != null ) robotReachedDestination( this, EventArgs.Empty );
        }

        // Returns true if successfully did move the robot one position down or up.
        private bool moveRobotToCloserRow( int goalRow ) {
            // A goal exactly on the robot row falls into the else branch and moves north; callers
            // use this only when the rows differ.
            if ( goalRow - floorMap.RobotRow > 0 ) {
                // Uses the default canMoveTarget, so a target in the way is pushed if it can be.
                if ( floorMap.moveRobotSouth() ) return true;
                else return false;
            } else {
                if ( floorMap.moveRobotNorth() ) return true;
                else return false;
            }
        }

        // Returns true if successfully did move the robot one position right or left.
        private bool moveRobotToCloserColumn( int goalColumn ) {
            // A goal on the robot column falls to west; callers use this only when the columns
            // differ.
            if ( goalColumn - floorMap.RobotColumn > 0 ) {
                if ( floorMap.moveRobotEast() ) return true;
                else return false;
            } else {
                if ( floorMap.moveRobotWest() ) return true;
                else return false;
            }
        }

        // Returns true if the robot's position is the goal's position.
        private bool isRobotAtGoal( int goalRow, int goalColumn ) {
            return floorMap.RobotRow == goalRow && floorMap.RobotColumn == goalColumn;
        }
        #endregion
    }
}
