// Plain stand-in for the Game Center plug-in's player record. Not the plug-in.
public class GameCenterPlayer
{
}
