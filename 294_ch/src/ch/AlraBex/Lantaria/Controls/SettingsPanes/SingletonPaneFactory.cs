namespace ch.AlraBex.Lantaria.Controls.SettingsPanes;

public abstract class SingletonPaneFactory<T> where T : class, new() {
	private static readonly object m_lock = new object();
	private static T m_instance;

	public static T Instance {
		get {
			lock (m_lock) {
				return m_instance ??= new T();
			}
		}
	}
}
