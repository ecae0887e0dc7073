using UnityEngine;

/// <summary>
/// Plays a grid of sprite cells on the main texture, advancing fps cells per second of game time
/// and wrapping after totalCells.
/// </summary>
public class AnimatedTextureExtendedUV : MonoBehaviour {
  public int rowNumber;
  public int colNumber;
  public int colCount = 4;
  public int rowCount = 4;
  public int totalCells = 4;
  public int fps = 10;
  private Vector2 offset;
  
  void Update() {
    SetSpriteAnimation (colCount, rowCount, rowNumber, colNumber, totalCells, fps);
  }
  
  //Method to set Animation and Initial Position of the mesh
  void SetSpriteAnimation (int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps) {
    //Calculate index
    int index = (int)(Time.time * fps);
    
    //repeat when exhausting all cells
    index = index % totalCells;
    
    //Size of every cell
    float sizeX = 1.0f / colCount;
    float sizeY = 1.0f / rowCount;
    Vector2 size = new Vector2(sizeX,sizeY);
    
    //split into horizontal and Vertical Index
    var uIndex = index % colCount;
    var vIndex = index / colCount;
    
    //build offset
    //v coordinate is the bottom of the image in opengl so we need to invert.
    float offsetX = (uIndex + colNumber) * size.x;
    // UV origin is bottom-left, so row 0 sits at the top. With rowCount 4, row 0 gives offset 0.75
    // and row 1 gives 0.5.
    float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
    Vector2 offset = new Vector2(offsetX,offsetY);
    
    GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
    GetComponent<Renderer>().material.SetTextureScale  ("_MainTex", size);
  }
}
