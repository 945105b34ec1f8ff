/*
 * Rewrites a criteria tree in place so that references to domain-component objects become
 * comparisons on their key members. Property names that resolve to a domain-component member get
 * the key member's name appended. Values that are domain-component instances are replaced by their
 * key values. Aggregate operands are handed to a new processor bound to the collection's element
 * type.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.DC;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.EF.Utils {
    public class ObjectMemberValueCriteriaProcessor : CriteriaProcessorBase {
        private ITypesInfo typesInfo;
        private ITypeInfo objectTypeInfo;
        protected override void Process(OperandProperty operand) {
            base.Process(operand);
            IMemberInfo mi = objectTypeInfo.FindMember(operand.PropertyName);
            if(mi != null && mi.MemberTypeInfo.IsDomainComponent) {
                // For example, a member named Owner whose domain type has key member ID turns
                // "Owner" into "Owner.ID".
                operand.PropertyName = operand.PropertyName + "." + mi.MemberTypeInfo.KeyMember.Name;
            }
        }
        protected override void Process(OperandValue operand) {
            base.Process(operand);
            if(operand.Value != null) {
                ITypeInfo typeInfo = typesInfo.FindTypeInfo(operand.Value.GetType());
                if(typeInfo != null && typeInfo.IsDomainComponent) {
                    // Swaps the object for its key value, so it matches a property path rewritten
                    // to end in the key.
                    operand.Value = typeInfo.KeyMember.GetValue(operand.Value);
                }
            }
        }
        protected override void Process(AggregateOperand operand) {
            base.Process(operand);
            // Names inside the aggregate condition are relative to the collection element, so that
            // element type becomes the inner processor's lookup context.
            Type collectionType = objectTypeInfo.FindMember(operand.CollectionProperty.PropertyName).ListElementType;
            ObjectMemberValueCriteriaProcessor processor = new ObjectMemberValueCriteriaProcessor(typesInfo, collectionType);
            processor.Process(operand.Condition);
        }
        public ObjectMemberValueCriteriaProcessor(ITypesInfo typesInfo, Type objectType)
            : base() {
            this.typesInfo = typesInfo;
            this.objectTypeInfo = typesInfo.FindTypeInfo(objectType);
        }
    }
}
