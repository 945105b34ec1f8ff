/*
 * Writes one fixed-size MPC4 phasor row: the shared static fields followed by amplitude, phase and
 * frequency as floats.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {

    /// <summary>
    /// Writes the rows of MPC4 phasor data files.
    /// </summary>
    public static class Mpc4g2PhasorDataFileRowWriter {

        public static int Serialize(BinaryWriter binaryWriter,
                                    DateTime timeStamp,
                                    bool hasSpeed,
                                    float speed,
                                    uint flags,
                                    float amplitude,
                                    float phase,
                                    float frequency,
                                    byte severityLevel) {
            // The timestamp, speed, flags and severity part goes first through the static-row
            // writer; readers expect exactly this field order.
            Mpc4g2StaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
            binaryWriter.Write(amplitude);
            binaryWriter.Write(phase);
            binaryWriter.Write(frequency);
            // Returns the constant row size rather than counting written bytes, so the fields
            // written above must always add up to Mpc4g2PhasorDataRow.RowSize.
            return Mpc4g2PhasorDataRow.RowSize;
        }
    }
}
