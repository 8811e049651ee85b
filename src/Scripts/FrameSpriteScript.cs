// The answer's frame turns to its correct or wrong sprite just as the holder does.
public class FrameSpriteScript : HolderSpriteScript
{
}
