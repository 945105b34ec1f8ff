namespace ch.AlraBex.Lantaria;

public static class Singleton<T> where T : new()
{
    private static readonly T _instance = new T();

    public static T Instance => _instance;
}
