/*
 * Advances every energy ball of both types by one frame on a 9-row by 5-column board, and turns
 * what the balls pass into per-cell resource tallies. moveEnergy slides each ball toward its next
 * cell over GameStatus.moveCD seconds. When a hop ends, it updates the ball's row and column,
 * removes balls that leave the board or hit certain blocks, and splits some balls through
 * doubleDivide. It then steers each surviving ball vertically and credits or debits nearby cells
 * in GameStatus.resourceCollected. totalCalc folds those per-cell tallies into the player's daily
 * totals and money, then moves the scene state to the day conclusion.
 */
using UnityEngine;

public partial class Maingame : MonoBehaviour
{
    private void moveEnergy()
    {
        // Pulsing tint shared by all boosted balls this frame. Each colour channel swings 0.1
        // around 0.8 at 32 radians per second, the three channels are phase-shifted from one
        // another, and alpha stays at 0.8.
        Color color = new Color(0.8f + Mathf.Cos(Time.time * 16 * 2 + 1.56f) * 0.1f, 0.8f + Mathf.Cos(Time.time * 16 * 2 + 2.34f) * 0.1f, 0.8f + Mathf.Cos(Time.time * 16 * 2) * 0.1f, 0.8f);
        // i is the 1-based energy type. Type 1 is steered down the board (row increasing) and type
        // 2 up. Every array access subtracts 1 from i, j and k to reach the 0-based energyBall and
        // GameStatus slots.
        for (int i = 1; i <= 2; i++)
        {
            for (int j = 1; j <= GameStatus.flowsOfTheDay[i - 1]; j++)
            {
                // Snapshot the ball count before stepping. doubleDivide appends balls and raises
                // resourcesOfTheFlow inside this loop, but k is bounded by the copy, so a ball
                // created this frame is neither moved nor scored until the next call.
                GameStatus.previousStepResourcesOfTheFlow[j - 1, i - 1] = GameStatus.resourcesOfTheFlow[j - 1, i - 1];
                for (int k = 1; k <= GameStatus.previousStepResourcesOfTheFlow[j - 1, i - 1]; k++)
                {
                    // Finished balls keep their slot and are only skipped, so the indices of live
                    // balls never shift when others end.
                    if (GameStatus.energyIsComplete[k - 1, j - 1, i - 1])
                    {
                        continue;
                    }
                    // Both types follow the same rule. When the type's energyMultiple for the
                    // current weather exceeds 1, the ball takes the pulsing tint; otherwise its
                    // colour is not touched here.
                    if (i == 1)
                    {
                        if (GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1] > 1)
                        {
                            energyBall[k - 1, j - 1, i - 1].GetComponent<SpriteRenderer>().color = color;
                        }
                    }
                    else if (i == 2)
                    {
                        if (GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1] > 1)
                        {
                            energyBall[k - 1, j - 1, i - 1].GetComponent<SpriteRenderer>().color = color;
                        }
                    }
                    // moveCD on the ball is the time left in its current one-cell hop.
                    energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().moveCD -= Time.deltaTime;
                    // The step is direction times deltaTime divided by GameStatus.moveCD, so a
                    // full hop moves the ball by exactly one direction vector (0.96 units).
                    // Example: a 0.5 s hop at 60 fps moves direction/30 per frame for 30 frames.
                    energyBall[k - 1, j - 1, i - 1].transform.localPosition += energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().direction * Time.deltaTime / GameStatus.moveCD;
                    // Hop finished: update the grid coordinates, then test removal, splitting,
                    // steering and scoring in that order.
                    if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().moveCD <= 0)
                    {
                        // Directions are set only along one axis, so at most one of these four
                        // branches runs, with x tested before y.
                        if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().direction.x > 0)//迁移的方向也需要给能量转运的球的各个信息 direction col row
                        {
                            energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col++;
                            // Moving past column 5 ends the ball. It is flagged complete, counted
                            // in resourcesComplete for its type and its object destroyed, and
                            // continue skips the reset and scoring below. Every removal branch
                            // ends a ball with these same steps.
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col > 5)
                            {
                                GameStatus.energyIsComplete[k - 1, j - 1, i - 1] = true;
                                GameStatus.resourcesComplete[i - 1]++;
                                Destroy(energyBall[k - 1, j - 1, i - 1]);
                                continue;
                            }
                            // Rows 0 and 10 lie outside the nine grid rows, so a ball moving
                            // sideways there has no cell to test and is never blocked. The empty
                            // branch also keeps row-1 from indexing hasBlock at -1 or 9.
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row == 0 || energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row == 10)
                            {

                            }
                            else
                            {
                                // Entering a cell that holds a block in the range (0, purify], or
                                // a rock, absorbs the ball.
                                if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] > 0 && GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] <= (int)BlockInfo.blockType.purify) || GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.rock)
                                {
                                    GameStatus.energyIsComplete[k - 1, j - 1, i - 1] = true;
                                    GameStatus.resourcesComplete[i - 1]++;
                                    Destroy(energyBall[k - 1, j - 1, i - 1]);
                                    continue;
                                }
                            }
                        }
                        else if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().direction.x < 0)
                        {
                            // Mirror of the rightward case: passing left of column 1 ends the
                            // ball, and interior rows use the same block-or-rock test.
                            energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col--;
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col < 1)
                            {
                                GameStatus.energyIsComplete[k - 1, j - 1, i - 1] = true;
                                GameStatus.resourcesComplete[i - 1]++;
                                Destroy(energyBall[k - 1, j - 1, i - 1]);
                                continue;
                            }
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row == 0 || energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row == 10)
                            {

                            }
                            else
                            {
                                if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] > 0 && GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] <= (int)BlockInfo.blockType.purify) || GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.rock)
                                {
                                    GameStatus.energyIsComplete[k - 1, j - 1, i - 1] = true;
                                    GameStatus.resourcesComplete[i - 1]++;
                                    Destroy(energyBall[k - 1, j - 1, i - 1]);
                                    continue;
                                }
                            }
                        }
                        else if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().direction.y > 0)
                        {
                            // Upward hop: row shrinks, and going above row 1 ends the ball.
                            energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row--;
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row < 1)
                            {
                                GameStatus.energyIsComplete[k - 1, j - 1, i - 1] = true;
                                GameStatus.resourcesComplete[i - 1]++;
                                Destroy(energyBall[k - 1, j - 1, i - 1]);
                                continue;
                            }
                            // Moving vertically, only a rock in the new cell stops the ball; other
                            // block types are handled by the split test below.
                            if (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.rock)
                            {
                                GameStatus.energyIsComplete[k - 1, j - 1, i - 1] = true;
                                GameStatus.resourcesComplete[i - 1]++;
                                Destroy(energyBall[k - 1, j - 1, i - 1]);
                                continue;
                            }
                            // For type 2, if the cell directly above the new one (hasBlock index
                            // row-2) holds a block in (0, purify], the ball splits instead of
                            // running into it. The row>1 guard keeps that index at 0 or more.
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row > 1 && i == 2 && (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] > 0 && GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] <= (int)BlockInfo.blockType.purify))
                            {
                                // After this call the ball moves sideways, and the steering step
                                // below keeps it sideways while the block stays above it.
                                doubleDivide(k, j, i);
                            }
                        }
                        else if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().direction.y < 0)
                        {
                            // Downward hop: row grows, and passing row 9 ends the ball.
                            energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row++;
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row > 9)
                            {
                                GameStatus.energyIsComplete[k - 1, j - 1, i - 1] = true;
                                GameStatus.resourcesComplete[i - 1]++;
                                Destroy(energyBall[k - 1, j - 1, i - 1]);
                                continue;
                            }
                            // As with upward movement, a rock in the new cell is the only block
                            // that ends a vertical hop.
                            if (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.rock)
                            {
                                GameStatus.energyIsComplete[k - 1, j - 1, i - 1] = true;
                                GameStatus.resourcesComplete[i - 1]++;
                                Destroy(energyBall[k - 1, j - 1, i - 1]);
                                continue;
                            }
                            // Type 1 counterpart of the split. It checks the cell below (hasBlock
                            // index row, 1-based row+1), and row<9 keeps that index within 0..8.
                            // Example: a type 1 ball reaching row 3, column 2 with a block at row
                            // 4, column 2 (hasBlock[3,1]) becomes a rightward ball plus a new
                            // leftward one.
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row < 9 && i == 1 && (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] > 0 && GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] <= (int)BlockInfo.blockType.purify))
                            {
                                doubleDivide(k, j, i);
                            }
                        }
                        // Start the next hop with a full countdown.
                        energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().moveCD = GameStatus.moveCD;
                        // Steering for type 1. The ball heads down when it is on row 9 or when the
                        // cell below is not a block in (0, purify]. So a split ball travels
                        // sideways only while a block lies beneath it and drops at the first
                        // column without one. Row 0 is included, and there hasBlock index row
                        // checks grid row 1.
                        if (i == 1)
                        {
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row <= 9)
                            {
                                // On row 9 the cell below is off the grid, so heading down makes
                                // the next hop reach row 10 and end the ball.
                                if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row == 9)
                                {
                                    energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().direction = new Vector3(0, -0.96f, 0);
                                }
                                else if (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] <= 0 || GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] > (int)BlockInfo.blockType.purify)
                                {
                                    energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().direction = new Vector3(0, -0.96f, 0);
                                }
                            }
                        }
                        else if (i == 2 && energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row >= 1)
                        {
                            // Type 2 mirror. Row 1 always heads up, so the next hop leaves the
                            // grid. Otherwise the ball heads up when the cell above (index row-2)
                            // is not a block in (0, purify]. Row 10 is included and checks grid
                            // row 9.
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row == 1)
                            {
                                energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().direction = new Vector3(0, 0.96f, 0);
                            }
                            else if (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] <= 0 || GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] > (int)BlockInfo.blockType.purify)
                            {
                                energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().direction = new Vector3(0, 0.96f, 0);
                            }
                        }
                        // Scoring for this hop. A type 1 ball on edge row 0 touches only grid row
                        // 1 below it: a block in (0, purify] or a friend cell gains the type's
                        // energyMultiple, and a fire cell loses energyMultiple times the fire
                        // block's RobMultiple.
                        if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row == 0 && i == 1)
                        {
                            if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] > 0 && GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] <= (int)BlockInfo.blockType.purify) || GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.friend)
                            {
                                GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1, i - 1] += GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1];
                            }
                            else if (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.fire)//藤壶需要特殊处理
                            {
                                // getBlockId receives the 1-based row and column of the cell being
                                // debited (row 1 here), and its result is used 1-based into
                                // blockList. Example: multiple 2 and RobMultiple 3 subtract 6.
                                int robMultiple = GameStatus.blockList[GameStatus.getBlockId(1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col) - 1].RobMultiple;
                                GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1, i - 1] -= GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1] * robMultiple;
                            }
                        }
                        else if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row == 10 && i == 2)
                        {
                            // Type 2 on edge row 10 touches only grid row 9 (index row-2 = 8), and
                            // water takes the role that fire has for type 1.
                            if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] > 0 && GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] <= (int)BlockInfo.blockType.purify) || GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.friend)
                            {
                                GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1, i - 1] += GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1];
                            }
                            else if (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.water)
                            {
                                // Same lookup as for fire, with the fixed 1-based row 9 of the
                                // water cell.
                                int robMultiple = GameStatus.blockList[GameStatus.getBlockId(9, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col) - 1].RobMultiple;
                                GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1, i - 1] -= GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1] * robMultiple;
                            }
                        }
                        else
                        {
                            // Otherwise the ball is on a grid row. Each of its four orthogonal
                            // neighbours inside the 9×5 grid is scored on its own, then its own
                            // cell. The guard on each neighbour keeps its index in range: row>=2
                            // above, row<=8 below, col>=2 left, col<=4 right. Example: a type 1
                            // ball at row 3, column 2 with only a block below (hasBlock[3,1]) adds
                            // the multiple to resourceCollected[3,1,0] once per hop.
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row >= 2)
                            {
                                if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] > 0 && GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] <= (int)BlockInfo.blockType.purify) || GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.friend)
                                {
                                    GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1, i - 1] += GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1];
                                }
                                else if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.fire && i == 1) || (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.water && i == 2))//藤壶需要特殊处理
                                {
                                    // Neighbour above: getBlockId gets its 1-based row (row-1) and
                                    // column, matching the hasBlock index row-2.
                                    int robMultiple = GameStatus.blockList[GameStatus.getBlockId(energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col) - 1].RobMultiple;
                                    GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 2, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1, i - 1] -= GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1] * robMultiple;
                                }
                            }
                            // Neighbour below, at hasBlock index row, which is 1-based row+1.
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row <= 8)
                            {
                                if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] > 0 && GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] <= (int)BlockInfo.blockType.purify) || GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.friend)
                                {
                                    GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1, i - 1] += GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1];
                                }
                                else if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.fire && i == 1) || (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.water && i == 2))//藤壶需要特殊处理
                                {
                                    // The 1-based row passed here is row+1, the same cell that is
                                    // debited below.
                                    int robMultiple = GameStatus.blockList[GameStatus.getBlockId(energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row + 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col) - 1].RobMultiple;
                                    GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1, i - 1] -= GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1] * robMultiple;
                                }
                            }
                            // Neighbour to the left, at column index col-2, which is 1-based
                            // col-1.
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col >= 2)
                            {
                                if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 2] > 0 && GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 2] <= (int)BlockInfo.blockType.purify) || GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 2] == (int)BlockInfo.blockType.friend)
                                {
                                    GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 2, i - 1] += GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1];
                                }
                                else if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 2] == (int)BlockInfo.blockType.fire && i == 1) || (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 2] == (int)BlockInfo.blockType.water && i == 2))//藤壶需要特殊处理
                                {
                                    int robMultiple = GameStatus.blockList[GameStatus.getBlockId(energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1) - 1].RobMultiple;
                                    GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 2, i - 1] -= GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1] * robMultiple;
                                }
                            }
                            // Neighbour to the right, at column index col, which is 1-based col+1.
                            if (energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col <= 4)
                            {
                                if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col] > 0 && GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col] <= (int)BlockInfo.blockType.purify) || GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col] == (int)BlockInfo.blockType.friend)
                                {
                                    GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col, i - 1] += GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1];
                                }
                                else if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col] == (int)BlockInfo.blockType.fire && i == 1) || (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col] == (int)BlockInfo.blockType.water && i == 2))//藤壶需要特殊处理
                                {
                                    int robMultiple = GameStatus.blockList[GameStatus.getBlockId(energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col + 1) - 1].RobMultiple;
                                    GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col, i - 1] -= GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1] * robMultiple;
                                }
                            }

                            // The ball's own cell counts only as a friend or as the robbing type
                            // for this ball. A block in (0, purify] here earns nothing from this
                            // check.
                            if (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.friend)
                            {
                                GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1, i - 1] += GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1];
                            }
                            else if ((GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.fire && i == 1) || (GameStatus.hasBlock[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1] == (int)BlockInfo.blockType.water && i == 2))//藤壶需要特殊处理
                            {
                                int robMultiple = GameStatus.blockList[GameStatus.getBlockId(energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col) - 1].RobMultiple;
                                GameStatus.resourceCollected[energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().row - 1, energyBall[k - 1, j - 1, i - 1].GetComponent<EnergyObject>().col - 1, i - 1] -= GameStatus.energyMultiple[i - 1, GameStatus.currentWeather - 1] * robMultiple;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Splits ball resourceId of flow flowId and type typeId, all 1-based. The existing ball is
    /// turned right. A new ball is made from the type's prefab as a child of this object and placed
    /// in the next free slot, resourcesOfTheFlow[flow, type], with the same row, column and
    /// position, a full hop countdown and a leftward direction. The count is raised last because
    /// every line before it reads the slot index from it.
    /// </summary>
    private void doubleDivide(int resourceId, int flowId, int typeId)
    {
        energyBall[resourceId - 1, flowId - 1, typeId - 1].GetComponent<EnergyObject>().direction = new Vector3(0.96f, 0, 0);
        energyBall[GameStatus.resourcesOfTheFlow[flowId - 1, typeId - 1], flowId - 1, typeId - 1] = Instantiate(preList[typeId - 1], energyBall[resourceId - 1, flowId - 1, typeId - 1].transform.localPosition, Quaternion.Euler(0, 0, 0), this.transform);
        // Instantiate takes its position in world space while the source value is local, so
        // localPosition is set explicitly to put the copy exactly on the original.
        energyBall[GameStatus.resourcesOfTheFlow[flowId - 1, typeId - 1], flowId - 1, typeId - 1].transform.localPosition = energyBall[resourceId - 1, flowId - 1, typeId - 1].transform.localPosition;
        energyBall[GameStatus.resourcesOfTheFlow[flowId - 1, typeId - 1], flowId - 1, typeId - 1].GetComponent<EnergyObject>().col = energyBall[resourceId - 1, flowId - 1, typeId - 1].GetComponent<EnergyObject>().col;
        energyBall[GameStatus.resourcesOfTheFlow[flowId - 1, typeId - 1], flowId - 1, typeId - 1].GetComponent<EnergyObject>().row = energyBall[resourceId - 1, flowId - 1, typeId - 1].GetComponent<EnergyObject>().row;
        energyBall[GameStatus.resourcesOfTheFlow[flowId - 1, typeId - 1], flowId - 1, typeId - 1].GetComponent<EnergyObject>().moveCD = GameStatus.moveCD;
        energyBall[GameStatus.resourcesOfTheFlow[flowId - 1, typeId - 1], flowId - 1, typeId - 1].GetComponent<EnergyObject>().direction = new Vector3(-0.96f, 0, 0);
        // The new slot lies beyond the snapshot taken in moveEnergy, so the new ball first moves
        // on the next frame.
        GameStatus.resourcesOfTheFlow[flowId - 1, typeId - 1]++;
    }
    /// <summary>
    /// Adds every occupied cell's tally to the player's daily totals, sorted by the sign of the
    /// cell's two-type sum, then converts the totals into money.
    /// </summary>
    private void totalCalc()
    {
        for (int i = 0; i < 9; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                if (GameStatus.hasBlock[i, j] > 0)
                {
                    // A net of zero or more sends both type amounts, even a negative one, to
                    // resourceTodayNum; a net loss sends both to resourceRobbedToday. Example: [5,
                    // -2] sums to 3, so today's totals get +5 and -2; [1, -4] sums to -3 and both
                    // go to the robbed totals.
                    if (GameStatus.resourceCollected[i, j, 0] + GameStatus.resourceCollected[i, j, 1] >= 0)
                    {
                        GameStatus.playerStatus.resourceTodayNum[0] += GameStatus.resourceCollected[i, j, 0];
                        GameStatus.playerStatus.resourceTodayNum[1] += GameStatus.resourceCollected[i, j, 1];
                    }
                    else
                    {
                        GameStatus.playerStatus.resourceRobbedToday[0] += GameStatus.resourceCollected[i, j, 0];
                        GameStatus.playerStatus.resourceRobbedToday[1] += GameStatus.resourceCollected[i, j, 1];
                    }
                }
            }
        }
        // Money is computed from the whole of resourceTodayNum, not only what this call added,
        // scaled by TreeMultiple and rounded per type. Mathf.RoundToInt rounds halves to even, so
        // totals of 3 and 4 at 1.5 give 4 + 6 = 10.
        GameStatus.playerStatus.money += Mathf.RoundToInt(GameStatus.playerStatus.resourceTodayNum[0] * GameStatus.playerStatus.TreeMultiple);
        GameStatus.playerStatus.money += Mathf.RoundToInt(GameStatus.playerStatus.resourceTodayNum[1] * GameStatus.playerStatus.TreeMultiple);
        // Hand over to the day-end resource summary; the tallies read above are the ones
        // moveEnergy wrote.
        GameStatus.currentSceneState = GameStatus.sceneState.dayConclusionGetResources;
    }
}
