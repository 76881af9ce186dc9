/// <summary>
/// One shared T for the whole game.
/// </summary>
public class Singleton<T> where T : new() {

	public static readonly T Instance = new T ();
}
