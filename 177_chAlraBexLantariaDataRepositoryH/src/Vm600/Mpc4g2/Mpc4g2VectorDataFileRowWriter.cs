using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {

    public static class Mpc4g2VectorDataFileRowWriter {

        public static int Serialize(BinaryWriter binaryWriter,
                                    DateTime timeStamp,
                                    bool hasSpeed,
                                    float speed,
                                    uint flags,
                                    float amplitude,
                                    float phase,
                                    byte severityLevel) {
            Mpc4g2StaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
            binaryWriter.Write(amplitude);
            binaryWriter.Write(phase);
            return Mpc4g2VectorDataRow.RowSize;
        }
    }
}
