/*
 * Builds thin BoxCollider2D walls along the boundaries between wall and open tiles of a level grid
 * stored row-major as width × height codes. findEdges scans neighbouring columns row by row, then
 * neighbouring rows column by column, merging each run of consecutive boundary cells into one
 * collider on a new layer-8 GameObject parented under the given LevelDrawing.
 */
using UnityEngine;

public class EdgeFinder : ScriptableObject {
	//components

	public EdgeFinder()
	{
	}

	/// <summary>
	/// Codes 1 and 80 through 87 inclusive are wall; every other code is open.
	/// </summary>
	private bool isWall(int inputIs)
	{
		if (inputIs==1 || (inputIs>=80 && inputIs<=87))
			return true;
		else return false;
	}

	//arguments
	//theList is the array for the level
	//ld is the level drawer these contents will be added to
	public void findEdges(int[] theList,LevelDrawing ld)
	{
		//tile variables
		int colIs;
		int rowIs;
		int widthIs = Constants.kWidth;
		int heightIs = Constants.kHeight;

		// Tiles are 2/3 unit; the offsets put the grid's left edge at x ≈ -6.667 and its bottom at
		// y = -5. Example: the edge right of column 2 lies at 3 × 0.667 − 6.667 ≈ −4.667.
		float ourTileSize = 4f / 6;
		float xOffSet = (-1f) * (4f/6) * 10;
		float yOffSet = ((-1f)*4f/6)*7.5f;
		//other vars
		bool inWall = false;

		float xOffSetEdge = 0.02f;

		Vector2 startHereIs = new Vector2(0f, 0f);

		//horizontal check
		for (colIs=0;colIs<widthIs-1;colIs++)
		{
			for (rowIs=0;rowIs<heightIs;rowIs++)
			{
				// The outer loop stops at widthIs-2 so spotIs+1 stays in the same row; theList
				// needs at least widthIs × heightIs entries.
				int spotIs = widthIs * rowIs + colIs;


				// True when exactly one of the two neighbouring cells is wall.
				if ( (isWall(theList[spotIs]) && !isWall(theList[spotIs+1])) ||
					(!isWall(theList[spotIs]) && isWall(theList[spotIs+1])) )
				{
					if (!inWall)
					{
						inWall = true;


						startHereIs = new Vector2((colIs+1)*ourTileSize+xOffSet,rowIs*ourTileSize + yOffSet + xOffSetEdge);    
					}
				}
				else
				{
					if (inWall)
					{
						inWall = false;
						
						GameObject xnewWall = new GameObject();
						xnewWall.transform.parent = ld.transform;

						xnewWall.layer = 8;
						xnewWall.AddComponent<BoxCollider2D>();
						
						xnewWall.GetComponent<BoxCollider2D>().center = new Vector2(0.5f*(startHereIs.x+(colIs+1)*ourTileSize+xOffSet),0.5f*(startHereIs.y + rowIs*ourTileSize + yOffSet - xOffSetEdge));    
						// A strip 0.1 wide reaching from the run's start to the bottom of the
						// first row that is off the edge.
						xnewWall.GetComponent<BoxCollider2D>().size = new Vector2(0.1f, (-1f) * startHereIs.y + rowIs*ourTileSize + yOffSet);    
					}
				}
			}

			// A run still open after the last row closes at the grid's top.
			if (inWall)
			{
				//not sure about this part!
				inWall = false;
				GameObject xnewWall = new GameObject();
				xnewWall.transform.parent = ld.transform;

				xnewWall.layer = 8;
				xnewWall.AddComponent<BoxCollider2D>();
				
				xnewWall.GetComponent<BoxCollider2D>().center = new Vector2(0.5f*(startHereIs.x+(colIs+1)*ourTileSize+xOffSet),0.5f*(startHereIs.y + (heightIs)*ourTileSize + yOffSet));    
				xnewWall.GetComponent<BoxCollider2D>().size = new Vector2(0.1f,(-1f) * startHereIs.y + (heightIs)*ourTileSize + yOffSet);    
			}
		}

		//vertical check
		for (rowIs=0;rowIs<heightIs-1;rowIs++)
		{
			for (colIs=0;colIs<widthIs;colIs++)
			{
				int spotIs = widthIs * rowIs + colIs;
				
				
				// Compares with the cell one row up; stopping at heightIs-2 keeps that index in
				// range.
				if ( (isWall(theList[spotIs]) && !isWall(theList[spotIs+widthIs])) ||
				    (!isWall(theList[spotIs]) && isWall(theList[spotIs+widthIs])) )
				{
					if (!inWall)
					{
						inWall = true;
						
						
						startHereIs = new Vector2(colIs*ourTileSize+xOffSet + xOffSetEdge,(rowIs+1)*ourTileSize + yOffSet);    
					}
				}
				else
				{
					if (inWall)
					{
						inWall = false;
						
						GameObject xnewWall = new GameObject();
						xnewWall.transform.parent = ld.transform;

						xnewWall.layer = 8;
						xnewWall.AddComponent<BoxCollider2D>();
						
						xnewWall.GetComponent<BoxCollider2D>().center = new Vector2(0.5f*(startHereIs.x+colIs*ourTileSize+xOffSet - xOffSetEdge),0.5f*(startHereIs.y + (rowIs+1)*ourTileSize + yOffSet));    
						xnewWall.GetComponent<BoxCollider2D>().size = new Vector2((-1f) * startHereIs.x + colIs*ourTileSize+xOffSet, 0.1f);    
					}
				}
			}
			
			if (inWall)
			{
				//not sure about this part!
				inWall = false;
				GameObject xnewWall = new GameObject();
				xnewWall.transform.parent = ld.transform;

				xnewWall.layer = 8;
				xnewWall.AddComponent<BoxCollider2D>();
				
				xnewWall.GetComponent<BoxCollider2D>().center = new Vector2(0.5f*(startHereIs.x+(widthIs)*ourTileSize+xOffSet),0.5f*(startHereIs.y + (rowIs+1)*ourTileSize + yOffSet));    
				xnewWall.GetComponent<BoxCollider2D>().size = new Vector2( (-1f) * startHereIs.x + (widthIs)*ourTileSize+xOffSet,0.1f);
			}
		}

	}	
}
