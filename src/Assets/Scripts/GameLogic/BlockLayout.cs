/*
 * Takes a snapshot of the placed blocks on the board as parallel row, column and type arrays, adds
 * up their price, and draws a 100×180 thumbnail of the arrangement. A snapshot can be taken from
 * the live GameStatus.blockList, rebuilt from the XML that XmlString produces, or started blank.
 * After the arrays change, generateBrief must run so that BriefTex matches them. loadLayout puts
 * the stored entries back onto the board through GameStatus, logs the load in the last game
 * record, then asks GameStatus to recheck requested resources.
 */
using UnityEngine;
using System.Xml;

public class BlockLayout
{
    /// <summary>
    /// Number of valid leading entries in the three arrays. Every loop reads only indices 0 to
    /// count-1, so any stale data past count is ignored.
    /// </summary>
    private int count;
    /// <summary>
    /// Sum of GameStatus.lifeBlockPrice for the stored blocks. saveLayout and loadFromXml rebuild
    /// it from zero, and it stays 0 for a blank layout.
    /// </summary>
    private int totalCost;
    /// <summary>
    /// Thumbnail owned by this object. generateBrief destroys it before replacing it.
    /// </summary>
    Texture2D briefTex;

    /// <summary>
    /// Parallel arrays in which index k describes one block by its grid row, column and type. Their
    /// fixed length of 22 is the most entries one layout can hold.
    /// </summary>
    private int[] rowList = new int[22];
    private int[] colList = new int[22];
    private BlockInfo.blockType[] typeList = new BlockInfo.blockType[22];

    /// <summary>
    /// A blank layout keeps count and totalCost at 0 and gets a thumbnail with only the background.
    /// Otherwise the current board is captured and drawn at construction time.
    /// </summary>
    public BlockLayout(bool isBlank = false)
    {
        if(isBlank == true)
        {
            count = 0;
            // Uses the same translucent tan as the background in generateBrief, so blank and
            // filled thumbnails match. Apply sends the SetPixel writes to the GPU; without it,
            // nothing drawn would show.
            briefTex = new Texture2D(100,180);
            for(int i=0;i<180;i++)
            {
                for(int j=0;j<100;j++)
                {
                    briefTex.SetPixel(j,i,new Color(0.8f,0.7f,0.5f,0.3f));
                }
            }
            briefTex.Apply();
        }
        else
        {
            // The order matters because generateBrief draws from the arrays that saveLayout has
            // just filled.
            saveLayout();
            generateBrief();
        }
    }

    /// <summary>
    /// The array getters return the live arrays, so a caller that edits them changes this layout
    /// without updating the thumbnail or totalCost.
    /// </summary>
    public int Count { get { return count; } }
    public int[] RowList { get { return rowList; } }
    public int[] ColList { get { return colList; } }
    public BlockInfo.blockType[] TypeList { get { return typeList; } }
    public Texture2D BriefTex { get { return briefTex; } }
    public int TotalCost { get { return totalCost; } }

    /// <summary>
    /// Rebuilds the snapshot from GameStatus.blockList. Both counters are reset first, so calling
    /// this again replaces the previous snapshot instead of adding to it.
    /// </summary>
    public void saveLayout()
    {
        count = 0;
        totalCost = 0;
        for(int i=1;i<=GameStatus.blockList.Count;i++)
        {
            // Only types ordered at or before purify in the enum are stored. Later types are left
            // out of both the layout and its cost.
            if(GameStatus.blockList[i-1].Type<=BlockInfo.blockType.purify)
            {
                typeList[count] = GameStatus.blockList[i-1].Type;
                // The block's centre position gives the grid coordinates, y for the row and x for
                // the column, each rounded to the nearest integer. For example, a centre of (3.0,
                // 2.0) is stored as row 2, column 3.
                rowList[count] = Mathf.RoundToInt(GameStatus.blockList[i-1].CenterPosition.y);
                colList[count] = Mathf.RoundToInt(GameStatus.blockList[i-1].CenterPosition.x);
                // The price table is indexed by the type's enum value minus one.
                totalCost += GameStatus.lifeBlockPrice[(int)(GameStatus.blockList[i-1].Type)-1];
                count += 1;
            }
        }
    }

    /// <summary>
    /// Puts the snapshot back onto the board. The sigil state is reset first, and the two load
    /// flags are set to complete and not occupied, so their values afterwards reflect only this
    /// load.
    /// </summary>
    public void loadLayout()
    {
        GameStatus.resetSigil();
        GameStatus.isCompleteLoadLayout = true;
        GameStatus.isLoadingOccupied = false;

        for(int i=1;i<=count;i++)
        {
            // The shared complete flag is checked before each placement. If it is false, the
            // method returns at once, so no record step is written and checkGotRequestResource is
            // not called.
            if(GameStatus.isCompleteLoadLayout == true)
            {
                // Each entry is placed through GameStatus.tryPutSigil with its stored type, row
                // and column, and the same trailing flags, false and true, for every entry.
                GameStatus.tryPutSigil(typeList[i-1],rowList[i-1],colList[i-1],false,true);
            }
            else
            {
                return;
            }
        }

        // Appends a loadBoard step, stamped with the current think time and naming the record's
        // author, to the current day of the most recent game record. recList must be non-empty and
        // have a day entry for currentDay.
        GameRecordBank.recList[GameRecordBank.recList.Count-1].recDayList[GameStatus.currentDay].recordStepList.Add(new GameRecordStep(GameStatus.currentThinkTime,GameRecordStep.actionType.loadBoard,GameRecordBank.recList[GameRecordBank.recList.Count-1].authorName+"加载了布局"));

        // If any placement set the occupied flag, the load is reported as incomplete even though
        // every entry was attempted.
        if(GameStatus.isLoadingOccupied == true)
        {
            GameStatus.isCompleteLoadLayout = false;
        }

        // Runs both when the load is complete and when it was marked incomplete because of
        // occupied cells.
        GameStatus.checkGotRequestResource();
    }

    /// <summary>
    /// Redraws the thumbnail from the arrays. Each grid cell is 20×20 texels, giving 5 columns by 9
    /// rows. Row r and column c map to loop indices i in (r-1)*20+1..r*20 and j in
    /// (c-1)*20+1..c*20, which are written at x = j-1 and y = 180-i. This puts row 1 at the top,
    /// because the texture's y origin is at the bottom.
    /// </summary>
    private void generateBrief()
    {
        if(briefTex != null)
        {
            // The old texture is destroyed before it is replaced, so repeated redraws do not leave
            // unused textures behind.
            Object.Destroy(briefTex);
        }
        briefTex = new Texture2D(100,180);
        for(int i=0;i<180;i++)
        {
            for(int j=0;j<100;j++)
            {
                briefTex.SetPixel(j,i,new Color(0.8f,0.7f,0.5f,0.3f));
            }
        }

        // Every shape is drawn the same way: first a grey fill of its cells, then two-texel
        // borders, dark on the left and bottom edges and light on the top and right, for a raised
        // look. Later writes overwrite earlier ones, so where blocks overlap, the one drawn last
        // shows. Types outside these five cases draw nothing.
        for(int n=1;n<=count;n++)
        {
            switch(TypeList[n-1])
            {
                // Two cells stacked vertically, rows r and r+1 in column c. For example, row 2,
                // column 3 fills x 40..59 and y 120..159.
                case BlockInfo.blockType.attack:
                {
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1]+1)*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=ColList[n-1]*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.5f,0.5f,0.5f,0.6f));
                        }
                    }
                    // The left and right edges run the full height of both cells.
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1]+1)*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1]-1)*20+2;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                        for(int j=(ColList[n-1]-1)*20+19;j<=(ColList[n-1]-1)*20+20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    // The top and bottom edges skip the outer two texels at each end, so the side
                    // edges keep the corner pixels.
                    for(int i=(ColList[n-1]-1)*20+3;i<=ColList[n-1]*20-2;i++)
                    {
                        for(int j=(RowList[n-1]-1)*20+1;j<=(RowList[n-1]-1)*20+2;j++)
                        {
                            briefTex.SetPixel(i-1,180-j,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                        for(int j=(RowList[n-1]+1)*20-1;j<=(RowList[n-1]+1)*20;j++)
                        {
                            briefTex.SetPixel(i-1,180-j,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    break;
                }
                // Two cells side by side, columns c and c+1 in row r.
                case BlockInfo.blockType.suck:
                {
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1]+1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.5f,0.5f,0.5f,0.6f));
                        }
                    }
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1]-1)*20+2;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                        for(int j=(ColList[n-1]+1)*20-1;j<=(ColList[n-1]+1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    // The top and bottom edges span both cells, again without the two corner
                    // texels at each end.
                    for(int i=(ColList[n-1]-1)*20+3;i<=(ColList[n-1]+1)*20-2;i++)
                    {
                        for(int j=(RowList[n-1]-1)*20+1;j<=(RowList[n-1]-1)*20+2;j++)
                        {
                            briefTex.SetPixel(i-1,180-j,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                        for(int j=(RowList[n-1])*20-1;j<=(RowList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(i-1,180-j,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    break;
                }
                // Three cells: row r across columns c and c+1, plus the cell above it at row r-1,
                // column c.
                case BlockInfo.blockType.slow:
                {
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1]+1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.5f,0.5f,0.5f,0.6f));
                        }
                    }
                    // The extra cell above, in column c only.
                    for(int i=(RowList[n-1]-2)*20+1;i<=(RowList[n-1]-1)*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.5f,0.5f,0.5f,0.6f));
                        }
                    }
                    // The left edge spans both rows of column c, while each right edge covers only
                    // the cell it bounds.
                    for(int i=(RowList[n-1]-2)*20+1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1]-1)*20+2;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    for(int i=(RowList[n-1]-2)*20+1;i<=(RowList[n-1]-1)*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+19;j<=(ColList[n-1]-1)*20+20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]+1)*20-1;j<=(ColList[n-1]+1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    // The top edge of the upper cell.
                    for(int i=(RowList[n-1]-2)*20+1;i<=(RowList[n-1]-2)*20+2;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    // The top edge of row r from the corner of the upper cell across column c+1.
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1]-1)*20+2;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+19;j<=(ColList[n-1]+1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    // The bottom edge of row r spans both columns, since no cell of this shape
                    // lies below either one.
                    for(int i=(RowList[n-1])*20-1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1]+1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    break;
                }
                // Three cells: column c across rows r and r+1, plus the cell to the left at row r,
                // column c-1.
                case BlockInfo.blockType.gravity:
                {
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1]+1)*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.5f,0.5f,0.5f,0.6f));
                        }
                    }
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]-2)*20+1;j<=(ColList[n-1]-1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.5f,0.5f,0.5f,0.6f));
                        }
                    }
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]-2)*20+1;j<=(ColList[n-1]-2)*20+2;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    // Column c gets a left edge only in row r+1, because in row r its left side
                    // joins the cell in column c-1.
                    for(int i=(RowList[n-1])*20+1;i<=(RowList[n-1]+1)*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1]-1)*20+2;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1]+1)*20;i++)
                    {
                        for(int j=(ColList[n-1])*20-1;j<=(ColList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1]-1)*20+2;i++)
                    {
                        for(int j=(ColList[n-1]-2)*20+1;j<=(ColList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    // The bottom edge of row r runs under column c-1 and two texels into column c.
                    // Row r+1's bottom edge covers column c.
                    for(int i=(RowList[n-1])*20-1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]-2)*20+1;j<=(ColList[n-1]-1)*20+2;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    for(int i=(RowList[n-1]+1)*20-1;i<=(RowList[n-1]+1)*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    break;
                }
                // Five cells in a plus shape centred on row r, column c: column c over rows r-1 to
                // r+1, plus row r at columns c-1 and c+1.
                case BlockInfo.blockType.purify:
                {
                    for(int i=(RowList[n-1]-2)*20+1;i<=(RowList[n-1]+1)*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.5f,0.5f,0.5f,0.6f));
                        }
                    }
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]-2)*20+1;j<=(ColList[n-1]-1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.5f,0.5f,0.5f,0.6f));
                        }
                        for(int j=ColList[n-1]*20+1;j<=(ColList[n-1]+1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.5f,0.5f,0.5f,0.6f));
                        }
                    }
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]-2)*20+1;j<=(ColList[n-1]-2)*20+2;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    for(int i=(RowList[n-1]-2)*20+1;i<=(RowList[n-1]-1)*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1]-1)*20+2;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    for(int i=(RowList[n-1])*20+1;i<=(RowList[n-1]+1)*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1]-1)*20+2;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    for(int i=(RowList[n-1]-2)*20+1;i<=(RowList[n-1]-1)*20;i++)
                    {
                        for(int j=(ColList[n-1])*20-1;j<=(ColList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    for(int i=(RowList[n-1])*20+1;i<=(RowList[n-1]+1)*20;i++)
                    {
                        for(int j=(ColList[n-1])*20-1;j<=(ColList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1])*20;i++)
                    {
                        for(int j=(ColList[n-1]+1)*20-1;j<=(ColList[n-1]+1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    for(int i=(RowList[n-1]-2)*20+1;i<=(RowList[n-1]-2)*20+2;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    // The horizontal arm's top edges reach two texels into the centre column so
                    // that they meet the vertical arm's side edges.
                    for(int i=(RowList[n-1]-1)*20+1;i<=(RowList[n-1]-1)*20+2;i++)
                    {
                        for(int j=(ColList[n-1]-2)*20+1;j<=(ColList[n-1]-1)*20+2;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                        for(int j=(ColList[n-1]-1)*20+19;j<=(ColList[n-1]+1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.9f,0.9f,0.9f,0.8f));
                        }
                    }
                    // Bottom edges of the horizontal arm, under columns c-1 and c+1 and two texels
                    // into the centre column.
                    for(int i=(RowList[n-1]-1)*20+19;i<=(RowList[n-1]-1)*20+20;i++)
                    {
                        for(int j=(ColList[n-1]-2)*20+1;j<=(ColList[n-1]-1)*20+2;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                        for(int j=(ColList[n-1]-1)*20+19;j<=(ColList[n-1]+1)*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    // The bottom edge of the lower cell of the vertical arm.
                    for(int i=(RowList[n-1]+1)*20-1;i<=(RowList[n-1]+1)*20;i++)
                    {
                        for(int j=(ColList[n-1]-1)*20+1;j<=(ColList[n-1])*20;j++)
                        {
                            briefTex.SetPixel(j-1,180-i,new Color(0.1f,0.1f,0.1f,0.8f));
                        }
                    }
                    break;
                }
            }
        }

        // A single Apply after all shapes sends the texel changes once.
        briefTex.Apply();
    }

    /// <summary>
    /// Writes the snapshot as &lt;layout&gt;&lt;blockCount&gt;n&lt;/blockCount&gt; followed by one
    /// &lt;e&gt; per entry holding row, col and the type's integer value, the form loadFromXml
    /// reads back. totalCost and the texture are not stored; loading rebuilds them.
    /// </summary>
    public string XmlString
    {
        get
        {
            string str = "<layout>";
            str += "<blockCount>" + count + "</blockCount>";
            for(int i=1;i<=count;i++)
            {
                str += "<e>";
                str += "<row>" + rowList[i-1] + "</row>";
                str += "<col>" + colList[i-1] + "</col>";
                str += "<type>" + (int)(typeList[i-1]) + "</type>";
                str += "</e>";
            }
            str += "</layout>";

            return str;
        }
    }

    /// <summary>
    /// Replaces the snapshot with the one in xmlStr. blockCount decides how many &lt;e&gt; elements
    /// are read, and each must have row, col and type children.
    /// </summary>
    public void loadFromXml(string xmlStr)
    {
        XmlDocument xmlDoc = new XmlDocument();
        XmlDocument xmlDoc2 = new XmlDocument();
        // With no resolver, the parser does not fetch external entities or DTDs.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlStr);
        count = int.Parse(xmlDoc.GetElementsByTagName("blockCount")[0].InnerText);
        // totalCost is zeroed here because the loop below adds to it.
        totalCost = 0;
        for(int i=1;i<=count;i++)
        {
            // Each <e> is copied into a second document, so that its row, col and type lookups see
            // only that element's children.
            xmlDoc2.LoadXml(xmlDoc.GetElementsByTagName("e")[i-1].OuterXml);
            rowList[i-1] = int.Parse(xmlDoc2.GetElementsByTagName("row")[0].InnerText);
            colList[i-1] = int.Parse(xmlDoc2.GetElementsByTagName("col")[0].InnerText);
            typeList[i-1] = (BlockInfo.blockType)int.Parse(xmlDoc2.GetElementsByTagName("type")[0].InnerText);
            // The cost is recomputed from the current price table, not read from the XML.
            totalCost += GameStatus.lifeBlockPrice[(int)(typeList[i-1])-1];
        }
        // Redraws the thumbnail so that BriefTex matches the loaded entries.
        generateBrief();
    }
}
