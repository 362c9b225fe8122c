/// <summary>
/// Names the four movement directions: up, down, right and left.
/// </summary>
public enum ControlKey
{
    MoveUp , 
    MoveDown , 
    MoveRight , 
    MoveLeft , 
}
