using SFML.Graphics;

/// <summary>
/// Base for drawable game entities. It inherits position, rotation and scale from Transformable,
/// and subclasses must supply setup, a per-frame update and drawing.
/// </summary>
public abstract class GameObject : Transformable
{
    //This method is used to initialize variables and set up the initial state of the object.
    public abstract void Initialize();

    //This method is used to update the state of the object on each frame of the game.
    public abstract void Update(float deltaTime);

    //This method is used to draw the object on the screen.
    public abstract void Draw(RenderWindow window);
}
