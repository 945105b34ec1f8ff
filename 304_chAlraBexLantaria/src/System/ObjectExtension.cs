namespace System;

/// <summary>
/// Función para manejar objetos nulos (no simples valores o estructuras).
/// </summary>
public static partial class ObjectExtension
{
	/// <summary>
	/// Realiza la operación 'job' si el objeto 'obj' no es nulo
	/// En caso de ser nulo retorna el valor especificado como parámetro 'valueIfNull'
	/// </summary>
	/// <param name="job">Función a ejecutar si el objeto no es nulo</param>
	/// <param name="valueIfNull">Valor a retornar en caso de que el objeto sea nulo</param>
	/// <returns>El resultado de ejecutar la función especificada bajo la condición planteada</returns>
	public static TResult DoIfNotNull<TObject, TResult>(
		this TObject? obj,
		Func<TObject, TResult> job,
		TResult valueIfNull) where TObject : class
	{
		if (obj != null)
		{
			// Null is tested before calling job, so job never receives null.
			return job(obj);
		}

		return valueIfNull;
	}

	/// <summary>
	/// Realiza la operación 'job' si el objeto 'obj' no es nulo
	/// </summary>
	/// <param name="job">Función a ejecutar si el objeto no es nulo</param>
	public static void DoIfNotNull<TObject>(this TObject? obj, Action<TObject> job) where TObject : class
	{
		if (obj != null)
		{
			job(obj);
		}
	}

	/// <summary>
	/// Returns valueIfNull only for a null object; a non-null object whose ToString returns null
	/// still yields null.
	/// </summary>
	public static string? ToStringIfNotNull(this object? obj, string? valueIfNull)
	{
		if (obj is not null)
		{
			return obj.ToString();
		}

		return valueIfNull;
	}
}
