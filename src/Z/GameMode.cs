namespace Z
{
	public enum GameMode {
		Race
	}
}
