/*
 * Checks that a Modbus data mapping's destination address range fits inside the address table and
 * does not overlap any other mapping of its configuration in the same memory space. The attribute
 * is only a factory that returns the validator. The validator marks each other mapping's occupied
 * addresses in a 65535-entry table, then walks the candidate's own range and fails on the first
 * address that is used or outside the table. Sizes are counted in the memory space's own units:
 * single bits for discretes and 16-bit registers for register spaces.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.ModbusServer
{
    /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.CustomValidationAttributeGenerator</generatorType>
    public class DataMappingAddressRangeValidatorAttribute : ValidationAttribute
    {
        #region Constructor
        /// <summary>Default constructor</summary>
        /// <param name="resultMessageGuid">ResultMessageGuid</param>
        /// <param name="level">The level.</param>
        public DataMappingAddressRangeValidatorAttribute(String resultMessageGuid, ValidationResultLevel level)
            : base(resultMessageGuid, level)
        {
        }

        public DataMappingAddressRangeValidatorAttribute(String resultMessageGuid)
            : base(resultMessageGuid)
        {
        }
        #endregion

        /// <summary>
        /// Gets the validator
        /// </summary>
        /// <returns>The validator</returns>
        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.CustomValidationAttributeGenerator.GetValidator</generatorType>
        public override Validator GetValidator()
        {
            return new DataMappingAddressRangeValidator();
        }
    }


    /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.CustomValidatorGenerator</generatorType>
    public class DataMappingAddressRangeValidator : Validator
    {
        #region Implementation of Validator

        /// <summary>
        /// Check if the specified property of configurationNode is valid
        /// </summary>
        /// <remarks>
        /// The Implementation should check only if the value is logically valid, 
        /// not if it is semantically ok too. 
        /// </remarks>
        /// <param name="configurationNode">The configuration in which is defined the property to check</param>
        /// <param name="property">The property to check</param>
        /// <returns>True if the property is valid</returns>
        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {

            if (configurationNode is DataMapping)
            {
                var candidate = configurationNode as DataMapping;
                // The index is the Modbus address. Entries 0 through 65534 exist, so address 65535
                // counts as out of range.
                var isUsed = new bool[65535];

                // Converts a type's bit width into address slots. A 32-bit type takes 32/16 = 2
                // holding registers but 32/1 = 32 discrete addresses. Integer division truncates,
                // so a type narrower than 16 bits gives 0 slots in a register space.
                int registerSize;
                switch (candidate.MemorySpace)
                {
                    case ModbusMemorySpace.InputDiscretes:
                    case ModbusMemorySpace.CoilDiscretes:
                        registerSize = 1;
                        break;
                    case ModbusMemorySpace.InputRegisters:
                    case ModbusMemorySpace.HoldingRegisters:
                        registerSize = 16;
                        break;
                    default:
                        // Any memory space other than these four throws instead of producing a
                        // result.
                        throw new NotImplementedException();
                }

                foreach (var otherDataMappings in candidate.Configuration.DataMappings)
                {
                    // The candidate itself is skipped by reference, so a separate mapping with
                    // identical values is still treated as a competitor.
                    if (ReferenceEquals(candidate, otherDataMappings) == false)
                    {
                        if (otherDataMappings.MemorySpace == candidate.MemorySpace)
                        {
                            // Another mapping whose start address is at or past the table end is
                            // ignored entirely. Its start address is marked on its own so that it
                            // counts as used even when its computed size is 0.
                            if (otherDataMappings.DestinationAddress < isUsed.Length)
                            {
                                isUsed[otherDataMappings.DestinationAddress] = true;
                                var otherDataMappingsSize = ModbusHelper.SizeOfModbusTypeInBit(otherDataMappings.DataType) / registerSize;
                                

                                // Example: another holding-register mapping at address 100 with a
                                // 32-bit type marks addresses 100 and 101.
                                for (int offset = otherDataMappings.DestinationAddress; offset < otherDataMappings.DestinationAddress + otherDataMappingsSize; offset++)
                                {
                                    if ((offset >= 0) && (offset < isUsed.Length))
                                    {
                                        isUsed[offset] = true;
                                    }
                                }
                            }
                        }
                    }
                }

                {
                    // Continuing the example, a 32-bit holding-register candidate at 101 reaches
                    // the marked 101 and fails, while one at 102 passes. Any slot of the
                    // candidate's range outside the table also fails.
                    var candidateSize = ModbusHelper.SizeOfModbusTypeInBit(candidate.DataType) / registerSize;
                    for (int offset = candidate.DestinationAddress; offset < candidate.DestinationAddress + candidateSize; offset++)
                    {
                        if ((offset >= 0) && (offset < isUsed.Length))
                        {
                            if (isUsed[offset])
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                // This repeats the start-address test, which matters for a candidate whose size
                // truncates to 0, because the loop above checks nothing in that case.
                return ((candidate.DestinationAddress < isUsed.Length) && (!isUsed[candidate.DestinationAddress]));
            }

            // A node that is not a DataMapping is outside this validator's scope and passes.
            return true;
        }
        #endregion

    }
}
