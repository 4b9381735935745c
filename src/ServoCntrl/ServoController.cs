/*
 * Plain holders for the two bitfields of a servo status reply: four error flags and four status
 * flags. GetServoStatusResp fills each one from a decoded integer, and its GetValue keys expose
 * every flag separately.
 */
namespace CmdSetApi.ServoCntrl {
    public class ErrorBitsBF {
        public ErrorBitsBF(bool homeError, bool sensorError, bool actuatorError, bool notHomed) {
            this.HomeError = homeError;
            this.SensorError = sensorError;
            this.ActuatorError = actuatorError;
            this.NotHomed = notHomed;
        }

        public bool HomeError { get; set; }
        public bool SensorError { get; set; }
        public bool ActuatorError { get; set; }
        public bool NotHomed { get; set; }
    }

    /// <summary>
    /// The constructor's argument order differs from the bit order: in the decoded integer,
    /// IsActuatorEnabled is bit 1 and IsControlling is bit 2.
    /// </summary>
    public class StatusBitsBF {
        public StatusBitsBF(bool hasHomed, bool isControlling, bool isActuatorEnabled, bool inDeadband) {
            this.HasHomed = hasHomed;
            this.IsControlling = isControlling;
            this.IsActuatorEnabled = isActuatorEnabled;
            this.InDeadband = inDeadband;
        }

        public bool HasHomed { get; set; }
        public bool IsControlling { get; set; }
        public bool IsActuatorEnabled { get; set; }
        public bool InDeadband { get; set; }
    }
}
