/*
 * Represents a direction on the sphere as a longitude and a latitude, and provides the spherical
 * math used with it. It computes the angular separation between two directions and rotates a
 * direction between two frames tilted by an angle netiat_mazal about the longitude-zero axis. The
 * static overloads do the work on plain doubles, and the instance and out-parameter overloads wrap
 * them. The reverse transform reuses the forward one with the tilt negated.
 */
using Degrees;


namespace Astronomy
{
    public class coordinate
    {
        public coordinate() { }

        public coordinate(degrees longitude, degreesMinus latitude)
        {
            this.longitude = longitude;
            this.latitude = latitude;
        }

        degrees _longitude;

        public virtual degrees longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }

        degreesMinus _latitude;

        public virtual degreesMinus latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }

        /// <summary>
        /// Returns the angular separation of two directions using the haversine form: the haversine
        /// of the latitude difference plus both latitude cosines times the haversine of the
        /// longitude difference gives hav(d), and 1 - 2*hav(d) is cos(d).
        /// </summary>
        public static double elongation(double longitude1, double latitude1, double longitude2, double latitude2)
        {
            return math.acos(1 - 2 * (math.hav(latitude1 - latitude2) + math.cos(latitude1) * math.cos(latitude2) * math.hav(longitude1 - longitude2)));
        }

        public static double elongation(coordinate coo1, coordinate coo2)
        {
            return elongation(coo1.longitude, coo1.latitude, coo2.longitude, coo2.latitude);
        }

        /// <summary>
        /// Only the direction of the 3D point is used, so its distance does not affect the result.
        /// </summary>
        public double elongation(coordinate3D coo1)
        {
            return elongation(coo1.longitude, coo1.latitude, longitude, latitude);
        }

        /// <summary>
        /// Rotates a point about the longitude-zero axis by netiat_mazal: tan(new lon) = (sin
        /// lon*cos t - tan lat*sin t)/cos lon and sin(new lat) = sin lat*cos t + cos lat*sin t*sin
        /// lon, where t is netiat_mazal.
        /// </summary>
        public static coordinate transform_coordinate(double longitude, double latitude, double netiat_mazal, double deltaEquinox = 0)
        {
            double cosLongitude = math.cos(longitude);
            double sinLongitude = math.sin(longitude);
            double cosNetiat_mazal = math.cos(netiat_mazal);

            // Arctangent only covers a half-circle, so 180 is added when cos(longitude) is
            // negative. For example, longitude 170 with t = 0 gives atan(tan 170) = -10, and
            // adding 180 restores 170.
            return new coordinate(math.atan((sinLongitude * cosNetiat_mazal - math.tan(latitude) * math.sin(netiat_mazal)) / cosLongitude) + (cosLongitude < 0 ? 180 : 0),
                math.asin(math.sin(latitude) * cosNetiat_mazal + math.cos(latitude) * math.sin(netiat_mazal) * sinLongitude)
                );
        }

        public static void transform_coordinate(double longitude, double latitude, double netiat_mazal, out degreesRA RA, out degreesMinus dec)
        {
            coordinate transformed = transform_coordinate(longitude, latitude, netiat_mazal);
            RA = new degreesRA(transformed.longitude);
            dec = transformed.latitude;
        }

        public coordinate transform_coordinate(double netiat_mazal)
        {
            return transform_coordinate(longitude, latitude, netiat_mazal);
        }

        /// <summary>
        /// Rotating by the negated angle undoes the forward rotation. The result is written into
        /// the caller's existing object instead of returning a new one.
        /// </summary>
        public static void transform_coordinateReverse(double RA, double dec, double netiat_mazal, coordinate old)
        {
            coordinate transformed = transform_coordinate(RA, dec, -netiat_mazal);
            old.longitude = transformed.longitude;
            old.latitude = transformed.latitude;
        }
        public static void transform_coordinateReverse(double RA, double dec, double netiat_mazal, out degrees longitude, out degreesMinus latitude)
        {
            coordinate transformed = transform_coordinate(RA, dec, -netiat_mazal);
            longitude = transformed.longitude;
            latitude = transformed.latitude;
        }
        public override string ToString()
        {
            return longitude.ToString() + " ; " + latitude.ToString();
        }
    }
}
