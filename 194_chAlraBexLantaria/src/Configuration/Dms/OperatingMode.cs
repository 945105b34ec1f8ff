using System;
using System.Linq;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
   /// <summary>
   /// Defines the operation mode of the device 
   /// </summary>
   public enum OperatingMode : Byte
   {
      /// <summary>
      /// Sensor self-test
      /// </summary>
      [EnumMember]
      PowerOnSelfTest = 0,

      /// <summary>
      /// Signal processing components and some functions are initialized
      /// </summary>
      [EnumMember]
      Initialization,

      /// <summary>
      /// This is the normal operating mode
      /// </summary>
      [EnumMember]
      Operational,

      /// <summary>
      /// Self-test mode
      /// </summary>
      [EnumMember]
      Test,

      /// <summary>
      /// Record data logging to an SD card is ongoing
      /// </summary>
      [EnumMember]
      Record,

      /// <summary>
      /// Slow Roll. Not yet implemented
      /// </summary>
      [EnumMember]
      SlowRoll,

      /// <summary>
      /// The device changed automatically the state to FailSafe mode because an Internal Error has been detected
      /// </summary>
      [EnumMember]
      FailSafe,

      /// <summary>
      /// Not available if  <see cref="Fail"/>
      /// </summary>
      [EnumMember]
      Fail,

      /// <summary>
      /// The device is in the programming state
      /// </summary>
      [EnumMember]
      Programming,

      /// <summary>
      /// Not available, Transition from smart modules to external world (speed LPF, accel component,...)
      /// Not implemented
      /// </summary>
      [EnumMember]
      Stabilization,

      /// <summary>
      /// Not available. No implemented
      /// </summary>
      [EnumMember]
      Incompatibility,

      [EnumMember]
      PermanentLock,

      [EnumMember]
      Configuration,

      /// <summary>
      /// The state machine reached an unexpected state
      /// </summary>
      [EnumMember]
      Unknown = 255
   }
}
