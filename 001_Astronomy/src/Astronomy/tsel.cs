/*
 * Models the Earth's shadow at the parent body's distance: the shadow sits opposite the sun, and
 * its apparent radius comes from the parent's and the sun's distances and radii. It covers the
 * full shadow, or the half shadow when hatsiTsel is set.
 */
using Degrees;
namespace Astronomy
{

    /// <summary>
    /// צללי יום
    /// </summary>
    class tsel
    {
        #region Fields

        public bool hatsiTsel;
        kohavLehet parent;

        #endregion Fields

        public tsel(kohavLehet parent,bool hatsitsel = false)
        {
            hatsiTsel = hatsitsel;
            this.parent = parent;
        }

        #region Properties

        /// <summary>
        ///אורך ממוצע
        /// </summary>
        public degrees mean { get { return parent.theSun.mean + 180; } }

        public coordinate3D days_longitude_latitude(Isun theSun,double distance) 
        {return new coordinate3D(theSun.longitude + 180, (degreesMinus)(-(degrees)theSun.latitude), distance); }

        /// <summary>
        /// קוטר גלגלי
        /// </summary>
        public degreesMinus SD
        {
            get
            {
                // Full shadow: the body's parallax plus the sun's parallax minus the sun's
                // apparent radius, each expressed as a ratio divided by UA, then enlarged by the
                // factor 1.02.
                if (!hatsiTsel)                //צל שלם
                    return 1.02 * math.asin((parent.ERETS / parent.distance + parent.ERETS / parent.theSun.distance - parent.theSun.radGuf / parent.theSun.distance) / parent.UA);
                else
                {                      //צל חצי
                    // By similar triangles, l is the distance from the Earth toward the sun at
                    // which the half-shadow cone meets its apex. The shadow's radius at the body
                    // is ERETS·(l + distance)/l, seen from that distance.
                    double l = parent.theSun.distance / (1 + parent.theSun.radGuf / parent.ERETS);
                    return 1.02 * math.asin(parent.ERETS / parent.UA * (l + parent.distance) / l / parent.distance);
                }
            }
        }

        /// <summary>
        ///רידיוס גלגלי
        /// </summary>
        public double radGuf { get { return math.sin(SD) * parent.distance * parent.UA; } }

        /// <summary>
        /// בהירות
        /// </summary>
        public double magnitude
        {
            get
            {
                return double.NegativeInfinity;
            }
        }
        #endregion Properties


        public override string ToString()
        { return "Shadow"; }
    }
}
