/*
 * Rewrites criteria written against an associated type so they are evaluated from the owner
 * through the named property. For a reference, property operands get the prefix: [Name] = 'X' with
 * propertyName Customer becomes [Customer.Name] = 'X'. For a list, each property operand becomes
 * the collection expression propertyName[operand], and aggregates are wrapped in an Exists over
 * the collection. AutoAssociationPermissionRequestProcessor uses this to merge associated criteria
 * into the owner's criteria.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo;
using DevExpress.Xpo.Helpers;

namespace DevExpress.ExpressApp.Security {
    public class PermissionVisitor : ClientCriteriaVisitorBase {
        readonly string propertyName;
        readonly bool isList;
        public PermissionVisitor(string propertyName, bool isList) {
            this.propertyName = propertyName;
            this.isList = isList;
        }
        /// <summary>
        /// Null criteria return null without being visited.
        /// </summary>
        public CriteriaOperator Visit(CriteriaOperator input) {
            if(!Object.Equals(input, null)) {
                return Process(input);
            }
            return null;
        }
        /// <summary>
        /// For a reference owner only the collection property of an aggregate is rewritten; for a list
        /// owner the aggregate is nested in the owner collection. Its condition stays relative
        /// to the collection element.
        /// </summary>
        protected override CriteriaOperator Visit(AggregateOperand theOperand, bool processCollectionProperty) {
            if (isList) {
                return new AggregateOperand(new OperandProperty(propertyName), null, Aggregate.Exists, theOperand);
            }
            // The collection path goes through the property visit below. In reference mode that
            // visit returns an OperandProperty, so the cast holds.
            theOperand.CollectionProperty = (OperandProperty)Visit(theOperand.CollectionProperty);
            return theOperand;
        }

        /// <summary>
        /// This and the other pass-through overrides defer to the base visitor.
        /// </summary>
        protected override CriteriaOperator Visit(BetweenOperator theOperator) {
            return base.Visit(theOperator);
        }

        protected override CriteriaOperator Visit(BinaryOperator theOperator) {
            return base.Visit(theOperator);
        }

        protected override CriteriaOperator Visit(FunctionOperator theOperator) {
            return base.Visit(theOperator);
        }

        protected override CriteriaOperator Visit(GroupOperator theOperator) {
            return base.Visit(theOperator);
        }

        protected override CriteriaOperator Visit(InOperator theOperator) {
            return base.Visit(theOperator);
        }

        protected override CriteriaOperator Visit(JoinOperand theOperand) {
            return base.Visit(theOperand);
        }

        protected override CriteriaOperator Visit(OperandProperty theOperand) {
            return BuildOperandPropertycriteria(theOperand);
        }

        protected override CriteriaOperator Visit(OperandValue theOperand) {
            return base.Visit(theOperand);
        }

        protected override CriteriaOperator Visit(UnaryOperator theOperator) {
            return base.Visit(theOperator);
        }
        CriteriaOperator BuildOperandPropertycriteria(OperandProperty theOperand) {
            CriteriaOperator result = theOperand;
            if (isList) {
                // Parsing "{0}[{1}]" yields a collection condition over propertyName whose
                // condition is the original property, for example Orders[IsPaid].
                result = CriteriaOperator.Parse(string.Format("{0}[{1}]", propertyName, theOperand.PropertyName));
            } else {
                result = new OperandProperty(string.Format("{0}.{1}", propertyName, theOperand.PropertyName));
            }
            return result;
        }
    }
}
