/*
 * Contracts for a location with an id, longitude, latitude and date, plus a filterable variant
 * that carries a list of hidden locations.
 */
using System;

namespace SharedBLL {
    public interface ILocation {
        long Id {
            get; set;
        }

        double Longitude {
            get; set;
        }

        double Latitude {
            get; set;
        }

        DateTime Date {
            get; set;
        }
    }

    public interface IFilterableLocation : ILocation {
        System.Collections.Generic.List<ILocation> HiddenLocations {
            get;
            set;
        }
    }
}
