/*
 * Holds Type objects for common primitive types, so callers compare against them without repeating
 * typeof.
 */
using System;
namespace ch.AlraBex.Lantaria {
  public static class TypeCache {
		public static Type IntType = typeof(System.Int32);
		public static Type BoolType = typeof(System.Boolean);
		public static Type LongType = typeof(System.Int64);
		public static Type StringType = typeof(System.String);
		public static Type GuidType = typeof(System.Guid);
  }
}
