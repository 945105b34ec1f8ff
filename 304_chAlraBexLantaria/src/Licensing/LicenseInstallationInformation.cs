/*
 * Holds the outcome of a license installation, as a LicenseInstallationErrors value plus a support
 * expiration date, in an immutable object that protobuf-net serializes through the member numbers
 * on its two fields.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Licensing
{
    [ProtoContract]
    public class LicenseInstallationInformation
    {
        #region Fields

        /// <summary>
        /// Member numbers identify the values in the serialized form, so they must stay stable.
        /// </summary>
        [ProtoMember(1)]
        private readonly LicenseInstallationErrors _error;

        [ProtoMember(2)]
        private readonly DateTime _licenseSupportExpirationDate;

        #endregion Fields

        #region Properties

        public LicenseInstallationErrors Error
        {
            get { return _error; }
        }

        public DateTime LicenseSupportExpirationDate
        {
            get { return _licenseSupportExpirationDate; }
        }

        #endregion Properties

        #region Contructor

        public LicenseInstallationInformation(LicenseInstallationErrors error, DateTime licenseSupportExpirationDate)
        {
            _error = error;
            _licenseSupportExpirationDate = licenseSupportExpirationDate;
        }

        private LicenseInstallationInformation()
        {
        }

        #endregion Contructor
    }
}
