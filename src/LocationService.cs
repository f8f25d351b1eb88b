/*
 * Exposes a WCF service whose single operation returns four fixed city coordinates, each wrapped
 * in a serializable LocationData with a description. No state is shared between calls; every call
 * builds a new list.
 */
namespace SilverlightApplication6.Web {
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using System.Runtime.Serialization;
    /// <summary>
    /// Only members marked DataMember are serialized, so the private backing fields stay off the
    /// wire and the three properties carry the values.
    /// </summary>
    [DataContract]
    public class LocationData {
        private double latitude;
        private double longitude;
        private string description;

        public LocationData(double latitude, double longitude) {
            Latitude = latitude;
            Longitude = longitude;
        }

        [DataMember]
        public double Latitude {
            get { return this.latitude; }
            set { this.latitude = value; }
        }

        [DataMember]
        public double Longitude {
            get { return this.longitude; }
            set { this.longitude = value; }
        }
        [DataMember]
        public string Description {
            get { return this.description; }
            set { this.description = value; }
        }
        
    }

    /// <summary>
    /// Allowed lets the service run whether or not the host enables ASP.NET compatibility mode.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Namespace = "")]
    public class LocationService {
        [OperationContract]
        public List<LocationData> GetLocations() {
            List<LocationData> list = new List<LocationData>();
            // Coordinates are decimal degrees, so a negative longitude means west.
            list.Add(new LocationData(42.697872, 23.321583) { Description="Sofia, Bulgaria"});
            list.Add(new LocationData(48.139126, 11.580186) { Description="Munich, Germany"});
            list.Add(new LocationData(42.358431, -71.059773) { Description = "Boston, Massachusetts" });
            list.Add(new LocationData(29.763284, -95.363272) { Description = "Houston, Texas" });
            return list;
        }
    }
}
