/*
 * Extends a direction with a distance so it can move between spherical and Cartesian form. fromXYZ
 * and the X, Y and Z properties are inverse conversions. transformeView uses both to re-center a
 * point on another observer: it converts both points to Cartesian, subtracts them, and converts
 * the result back to spherical.
 */
using Degrees;
using System;


namespace Astronomy
{
    public class coordinate3D : coordinate
    {

        public coordinate3D() { }

        public coordinate3D(degrees longitude, degreesMinus latitude, double distance)
            : base(longitude, latitude)
        {
            this.distance = distance;
        }

        /// <summary>
        /// Converts Cartesian coordinates to spherical ones and fixes the arctangent half-circle
        /// the same way transform_coordinate does. For example, (-1, 0, 0) gives atan(0) + 180 =
        /// longitude 180, latitude atan(0/1) = 0, and distance 1.
        /// </summary>
        public static coordinate3D fromXYZ(double x, double y, double z)
        {
            return new coordinate3D(
                math.atan(y / x) + (x < 0 ? 180 : 0),
                math.atan(z / Math.Sqrt(x * x + y * y)),
                Math.Sqrt(x * x + y * y + z * z)
                );
        }

        double _distance;

        public virtual double distance
        {
            get { return _distance; }
            set { _distance = value; }
        }


        /// <summary>
        /// Projects the spherical position onto the axis at longitude 0 and latitude 0. Y uses
        /// longitude 90 and Z points to latitude 90.
        /// </summary>
        public double X
        {
            get
            {
                return distance * math.cos(latitude) * math.cos(longitude);
            }
        }

        public double Y
        {
            get
            {
                return distance * math.cos(latitude) * math.sin(longitude);
            }
        }
        public double Z
        {
            get
            {
                return distance * math.sin(latitude);
            }
        }

        public static void transformeView(degrees oldLongitude, degreesMinus oldLatitude, double oldDistance, degrees longitudeMe, degreesMinus latitudeMe, double distanceMe, out degrees newLongitude, out degreesMinus newLatitude, out double newDistance)
        {
            coordinate3D newValue = transformeView(new coordinate3D(oldLongitude, oldLatitude, oldDistance), new coordinate3D(longitudeMe, latitudeMe, distanceMe));
            newLongitude = newValue.longitude;
            newLatitude = newValue.latitude;
            newDistance = newValue.distance;
        }
        /// <summary>
        /// Returns old as seen from me. For example, old at longitude 0 and distance 2 minus me at
        /// longitude 0 and distance 1 gives (1, 0, 0), so the result is longitude 0 at distance 1.
        /// </summary>
        public static coordinate3D transformeView(coordinate3D old, coordinate3D me)
        {
            return fromXYZ(
                old.X - me.X, old.Y - me.Y, old.Z - me.Z
                );
        }

        public coordinate3D transformeView(coordinate3D old)
        {
            return transformeView(old, this);
        }

        public override string ToString()
        {
            return base.ToString() + " ; " + distance.ToString("F3");
        }
        /// <summary>
        /// Builds the format string "F" followed by the count, so 2 gives "F2" and prints the
        /// distance with two decimals.
        /// </summary>
        public string ToString(int decimalsDistance)
        {
            return base.ToString() + " ; " + distance.ToString("F" + decimalsDistance.ToString());
        }
    }
}
