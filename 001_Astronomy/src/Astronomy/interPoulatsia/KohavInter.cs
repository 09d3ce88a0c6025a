/*
 * Answers position queries for a body by interpolating values taken from five sample bodies spaced
 * one interval apart around the requested time, rather than by computing the body directly. The
 * static New picks the kind of wrapper, and the constructors either build the five samples or
 * share them. Every position property sends the samples' values through interPoulatsia, which
 * calls bneBase to rebuild the samples when the requested time drifts more than one interval from
 * the center sample. Instances made by new_kohav share the Base array and the sun wrapper with
 * their source, so a rebuild through one of them changes the samples seen by all.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Degrees;
namespace Astronomy.interPoulatsia
{
    public class KohavInter : kohavLehet 
    {
        private sunInterpoulatsia sunInter;

        /// <summary>
        /// A kohavLehet whose sug is None or Moon gets the three-block kohav3inter; every other
        /// body, including one that is not a kohavLehet, gets a plain five-sample wrapper.
        /// </summary>
        public static new KohavInter New(kohav sug)
        {
            if (sug is kohavLehet)
            {
                var kl = sug as kohavLehet;
                if (kl.sug == planets.None || kl.sug == planets.Moon) return new kohav3inter(kl);
            }
            return new KohavInter(sug);
        }

        public static new Isun New(Isun sug) { return new sunInterpoulatsia(sug); }

        /// <summary>
        /// Builds a plain KohavInter without the None/Moon check in New, so kohav3inter can fill
        /// its blocks with five-sample wrappers.
        /// </summary>
        protected KohavInter pNew(kohav sug)
        {
            return new KohavInter(sug);
        }
        /// <summary>
        /// Five samples ordered by time: index 2 is the center, and once bneBase has run the others
        /// sit at -2, -1, +1 and +2 intervals from it.
        /// </summary>
        public kohav[] Base = new kohav[5];
        protected KohavInter(kohav sug)
                  : base(sug.cur_place, planets.None, sug.DaysEG)
        {
            // Five copies at the source's own time are made first because bneBase derives each
            // sample from the existing entry through new_kohav; bneBase then moves them to their
            // offsets.
            for (int i = 0; i < Base.Length; i++)
                Base[i] = sug.new_kohav(sug.DaysEG , sug.cur_place);
            bneBase(sug.DaysEG);
        }

        /// <summary>
        /// Leaves all five Base entries null, so the subclass must fill them before any
        /// interpolated property is read.
        /// </summary>
        protected KohavInter(kohav sug, bool dontBuild)
            : base(sug.cur_place, planets.None, sug.DaysEG){ }
        protected KohavInter(KohavInter makor, double timeEG, PlaceAstronomy.place newPlace)
            : base(newPlace, planets.None, timeEG)          
        {
            // Copies the array reference, not the samples, so this instance and its source read
            // and rebuild the same five entries.
            Base = makor.Base;
            sunInter = makor.sunInter;
        }
        /// <summary>
        /// The base class's calculation entry points are unsupported here, because every value
        /// comes from the samples.
        /// </summary>
        protected override degreesMinus newNetiyatMazal(double timeEG)
        {
            throw new NotSupportedException();
        }

        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            throw new NotSupportedException();
        }

        public override coordinate3D helioCentricPosition(double days_grinich_ephemric)
        {
            throw new NotSupportedException();
        }
        public override kohav new_kohav(double timeEG, PlaceAstronomy.place cur_place = null)
        {
            return new KohavInter(this, timeEG, cur_place ?? this.cur_place);
        }
        public override Isun newSun()
        {
            // The sun wrapper is created once from the center sample's sun and is then reused by
            // every instance that shares it; each call returns it moved to this instance's time.
            if (sunInter == null) sunInter = new sunInterpoulatsia(Base[2].newSun());
            return sunInter.new_kohav(DaysEG, null) as Isun;
        }


        public override double ZmanSiderali(double time)
        {
            return Base[2].ZmanSiderali(time);
        }
        public override double tossefetZavitShaa
        {
            get
            {
                return Base[2].tossefetZavitShaa;
            }
        }
        /// <summary>
        /// Delta T is not interpolated: after a rebuild when one is needed, the center sample's
        /// value is returned.
        /// </summary>
        protected override double new_deltaT(double time)
        {
            if (Math.Abs(DaysEG - Base[2].DaysEG) > intervalInterpoulatsia) bneBase(DaysEG);
            return Base[2].DeltaT;
        }

        public override double intervalInterpoulatsia
        {
            get { return Base[0].intervalInterpoulatsia; }
        }
         
        public override int max_iteration()
         { return Base[0].max_iteration(); }
        public override double ERETS { get { return Base[0].ERETS; } }
        public override double radGuf
        {
            get
            {
                // The radius is interpolated only when the center sample is an Itsel; otherwise
                // the center sample's own value is returned.
                return Base[2] is Itsel ? interPoulatsia(Base.Select(b => b.radGuf)) : Base[2].radGuf;
            }
        }

        public override double UA { get { return Base[0].UA; } }

        public override degreesMinus netiat_mazal { get { return Base[0].netiat_mazal; } }

        public override string name
        {
            // Uses the first sample's name when it is a kohavLehet, otherwise its ToString text.
            get { return Base[0] is kohavLehet ? ((kohavLehet)Base[0]).name : Base[0].ToString(); }
        }

        /// <summary>
        /// Places sample i at time + interval·(i − 2) with the place of sample 1, then sets this
        /// instance's time to the new center. With time 100 and interval 0.5, the samples fall at
        /// 99, 99.5, 100, 100.5 and 101.
        /// </summary>
        public void bneBase(double time)
        {
            for (int i = 0; i < Base.Length; i++)
                Base[i] = Base[i].new_kohav(time + intervalInterpoulatsia * (i - 2), Base[1].cur_place);
            DaysEG = Base[2].DaysEG;
        }

        /// <summary>
        /// Continues from another wrapper: its samples 2–4 become samples 0–2 here, and two new
        /// samples are computed, each one interval after the previous one. With the other at 98–102
        /// and interval 1, this becomes 100–104 centered on 102, at the cost of two new
        /// computations instead of five.
        /// </summary>
        public void hatemBaseLeaher(KohavInter other)
        {
            for (int i = 0; i < Base.Length; i++)
                if (i < Base.Length - 2) Base[i] = other.Base[i + 2];
                else Base[i] = Base[i].new_kohav(Base[i - 1].DaysEG + intervalInterpoulatsia, Base[1].cur_place);

            DaysEG = Base[2].DaysEG;
        }
        
        /// <summary>
        /// Applies Stirling's central-difference formula to fourth order on the five sampled
        /// values, with t as the offset from the center sample in intervals. For first differences
        /// 1, 3, 5, 7 around a center value of 4, the second difference is 2 and both third
        /// differences and the fourth difference are 0, so at t = 0.5 the result is 4 + 0.5·4 +
        /// 0.25·1 = 6.25.
        /// </summary>
        public virtual double interPoulatsia(IEnumerable<double> parameters)
        {
            var x = DaysEG - Base[2].DaysEG;
            // If the requested time lies more than one interval from the center, the samples are
            // rebuilt around it and the offset becomes 0, so the result is the new center value;
            // this changes Base even though the caller only reads a property.
            if (Math.Abs(x) > intervalInterpoulatsia) { bneBase(DaysEG); x = 0; }

            var ps = parameters.ToArray();

            // Each first difference is converted through degreesMinus and back to double, for
            // every property, including non-angular ones such as distance and magnitude.
            double delta1 = (degreesMinus)(ps[1] - ps[0]);
            double delta2 = (degreesMinus)(ps[2] - ps[1]);
            double delta3 = (degreesMinus)(ps[3] - ps[2]);
            double delta4 = (degreesMinus)(ps[4] - ps[3]);


            var deltaSecond = (delta3 - delta2);
            var deltaThird1 = deltaSecond - (delta2 - delta1);
            var deltaThird2 = delta4 - delta3 - deltaSecond;
            var deltaFourth = deltaThird2 - deltaThird1;

            double t = x / Base[0].intervalInterpoulatsia;
            double t2 = t * t;
            double t3 = t2 * t;
            return t * ((delta2 + delta3) / 2 - (deltaThird1 + deltaThird2) / 12) + t2 * (
                        deltaSecond / 2 - deltaFourth / 24) + t3 * (deltaThird1 + deltaThird2) / 12 + t3 * t * (deltaFourth) / 24 + ps[2];
        }
        protected virtual double intervalLivnotHadash { get { return intervalInterpoulatsia; } }
        
        public override degrees longitude
        {
            get
            {
                return (degrees)interPoulatsia(Base.Select(b => (double)b.longitude));
            }
        }


        public override degreesMinus latitude
        {
            get
            {
                return (degreesMinus)interPoulatsia(Base.Select(b => (double)b.latitude));
            }
        }

        public override double distance
        {
            get
            {
                // An infinite center distance is returned directly, since differencing infinities
                // would give NaN.
                return double.IsInfinity(Base[2].distance) ? Base[2].distance : interPoulatsia(Base.Select(b => b.distance));
            }
        }
        public override degreesRA RA
        {
            get
            {
                return (degreesRA)interPoulatsia(Base.Select(b => (double)b.RA));
            }
        }

        public override degreesMinus Declination
        {
            get
            {
                return (degreesMinus)interPoulatsia(Base.Select(b => (double)b.Declination));
            }
        }

        public override degrees longitdeHelioCentric
        {
            get
            {
                // Each sample must be a kohavLehet, or the cast throws InvalidCastException when
                // the property is read.
                return (degrees)interPoulatsia(Base.Select(b => (double)((kohavLehet)b).longitdeHelioCentric));
            }
        }

        public override degreesMinus latitudeHelioCentric
        {
            get
            {
                return (degreesMinus)interPoulatsia(Base.Select(b => (double)((kohavLehet)b).latitudeHelioCentric));
            }
        }

        public override double distanceHelioCentric
        {
            get
            {
                return interPoulatsia(Base.Select(b => (((kohavLehet)b).distanceHelioCentric)));
            }
        }
        public override double magnitude
        {
            get
            {
                return interPoulatsia(Base.Select(b => b.magnitude));
            }
        }

        public override degrees mean
        {
            get
            {
                degrees f;
                // Any exception while interpolating the mean yields 0 instead of propagating.
                try
                {
                    f = (degrees)interPoulatsia(Base.Select(b => (double)b.mean));
                }
                catch
                {
                    f = 0;
                }
                return f;
            }
        }
        public override degreesMinus SD
        {
            get
            {
                return (degreesMinus)interPoulatsia(Base.Select(b => (double)b.SD));
            }
        }
    }
}
