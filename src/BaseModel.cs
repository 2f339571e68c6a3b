/// <summary>
/// Base of the screen models.
/// </summary>
public class BaseModel
{
    public BaseModel() { }
} // BaseModel
