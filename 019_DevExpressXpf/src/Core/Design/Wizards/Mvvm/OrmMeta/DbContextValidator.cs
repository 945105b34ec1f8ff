/*
 * Checks a DbContext type and an ORM model, returning arrays of results that give the failure
 * kind, the CLR type and the member name. An empty array means nothing was flagged. ValidateModel
 * walks every navigation of every entity type, and a single navigation can add more than one
 * result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.OrmMeta {
	public class DbContextValidationResult {
		public DbContextValidationFailure Failure;
		public string Member;
		public Type ClrType;
	}
	public class DbContextValidator {
		public static DbContextValidationResult[] ValidateDbContext(Type dbContext) {
			// A non-public context type yields exactly one NonPublicDbContext result with an empty
			// Member.
			if(!dbContext.IsPublic) return new[] { new DbContextValidationResult() { Failure = DbContextValidationFailure.NonPublicDbContext, Member = "", ClrType = dbContext } };
			return new DbContextValidationResult[0];
		}
		public static DbContextValidationResult[] ValidateModel(DevExpress.Xpf.Native.OrmMeta.IModel model) {
			var ret = new List<DbContextValidationResult>();
			foreach (var et in model.GetEntityTypes()) {
				foreach (var navi in et.GetNavigations()) {
					// Navigations that have a built-in many-to-many navigation from the other
					// entity are skipped, so neither check below applies to them.
					if (navi.BuiltinManyToManyNavigationFromOtherEntity != null) continue;
					// The navigation is flagged when its foreign key lacks a navigation on either
					// the dependent or the principal side.
					if (navi.ForeignKey.DependentToPrincipal == null || navi.ForeignKey.PrincipalToDependent == null) {
						ret.Add(new DbContextValidationResult() {
							Failure = DbContextValidationFailure.LackOfBackingNavigationProperty,
							ClrType = et.ClrType,
							Member = navi.Name
						});
					}
					// Only the dependent-to-principal navigation is checked here, and it is
					// flagged when its foreign key has no key properties.
					if (Equals(navi.ForeignKey.DependentToPrincipal, navi) && !navi.ForeignKey.Properties.Any()) {
						ret.Add(new DbContextValidationResult() {
							Failure = DbContextValidationFailure.LackOfBackingKeyProperty,
							ClrType = et.ClrType,
							Member = navi.Name
						});
					}
				}
			}
			return ret.ToArray();
		}
	}
}
