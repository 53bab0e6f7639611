/*
 * Decodes a two-band ADPCM byte stream into 16-bit little-endian PCM. All filter and adaptation
 * state lives in fields, so each call carries on the same signal. Decode reads the input as 16-bit
 * words and hands the code in each byte to nexttwodata. nexttwodata rebuilds a low-band and a
 * high-band sample from the code and the current step sizes, and lets block4l and block4h adapt
 * their predictors. It then merges the two bands through a pair of 12-tap filters into two output
 * samples. One instance should decode one stream, with its chunks passed in order.
 */
namespace CyteTro.WebAccess.Web.Converters.ADPCM
{
    public class Adpcm
    {
        private int ilowr;
        private int dlowt;
        private int rlow;
        private int slow;
        private int detlow;
        private int ihigh;
        private int dhigh;
        private int rhigh;
        private int xout1;
        private int shigh;
        private int dethigh;

        /// <summary>
        /// Histories of the difference (xd) and the sum (xs) of the rebuilt low and high samples,
        /// newest at index 0, which the output filters in nexttwodata read.
        /// </summary>
        private int[] xd;
        private int[] xs;

        /// <summary>
        /// j counts output samples. Decode resets it and tests it, and nexttwodata adds 2 per call.
        /// k flips sign on each nexttwodata call, so every second call reads the low byte of the
        /// current word.
        /// </summary>
        private int j;
        private int k;

        private int wd1;
        private int wd2;
        private int wd3;
        private int nbl;
        private int nbh;

        private int xdPos;
        private int xsPos;
        private int xdPos_1;
        private int xsPos_1;
        private int spl;
        private int szl;
        private int rlt0;
        private int rlt1;
        private int rlt2;
        private int al1;
        private int al2;
        private int plt0;
        private int plt1;
        private int plt2;
        private int sg0;
        private int sg1;
        private int sg2;
        private int sh;
        private int sph;
        private int szh;
        private int rh0;
        private int rh1;
        private int rh2h;
        private int ah1;
        private int ah2;
        private int ph0;
        private int ph1;
        private int ph2;
        private int sg0h;
        private int sg1h;
        private int sg2h;
        private int _block4l_sl;

        /// <summary>
        /// Seven-entry arrays for each band: index 0 holds the newest difference, and indices 1 to
        /// 6 hold the history and the matching zero-predictor coefficients.
        /// </summary>
        private readonly int[] dlt = new int[7];
        private readonly int[] bl = new int[7];
        private readonly int[] bpl = new int[7];
        private readonly int[] sg = new int[7];
        private readonly int[] dh = new int[7];
        private readonly int[] bh = new int[7];
        private readonly int[] bph = new int[7];
        private readonly int[] sgh = new int[7];

        private readonly int[] wl = new int[] { -60, -30, 58, 172, 334, 538, 1198, 3042 };
        private readonly int[] rl42 = new int[] { 0, 7, 6, 5, 4, 3, 2, 1, 7, 6, 5, 4, 3, 2, 1, 0 };
        /// <summary>
        /// 32 entries, indexed by bits 6 to 10 of the log scale factor, then shifted by its upper
        /// bits to give the step size.
        /// </summary>
        private readonly int[] ilb = new int[] { 2048,2093,2139,2186,2233,2282,2332,
                                    2383,2435,2489,2543,2599,2656,2714,
                                    2774,2834,2896,2960,3025,3091,3158,
                                    3228,3298,3371,3444,3520,3597,3676,
                                    3756,3838,3922,4008 };
        private readonly int[] wh = new int[] { 0, -214, 798 };
        private readonly int[] rh2 = new int[] { 2, 1, 2, 1 };
        private readonly int[] qm6 = new int[] {
                    -136, -136, -136, -136,
                    -24808, -21904, -19008, -16704,
                    -14984, -13512, -12280, -11192,
                    -10232, -9360, -8576, -7856,
                    -7192, -6576, -6000, -5456,
                    -4944, -4464, -4008, -3576,
                    -3168, -2776, -2400, -2032,
                    -1688, -1360, -1040, -728,
                    24808, 21904, 19008, 16704,
                    14984, 13512, 12280, 11192,
                    10232, 9360, 8576, 7856,
                    7192, 6576, 6000, 5456,
                    4944, 4464, 4008, 3576,
                    3168, 2776, 2400, 2032,
                    1688, 1360, 1040, 728,
                    432, 136, -432, -136
                };
        private readonly int[] qm2 = new int[] { -7408, -1616, 7408, 1616 };
        private readonly int[] qm4 = new int[] { 0, -20456, -12896, -8968, -6288, -4240, -2584, -1200, 20456, 12896, 8968, 6288, 4240, 2584, 1200, 0 };

        /// <summary>
        /// The starting step sizes equal what nexttwodata derives from nbl = nbh = 0: low band 2048
        /// &gt;&gt; 8 = 8, and 8 &lt;&lt; 2 = 32; high band 2048 &gt;&gt; 10 = 2, and 2 &lt;&lt; 2
        /// = 8. So the first sample already uses the step sizes the adaptation would produce.
        /// </summary>
        public Adpcm()
        {
            slow = 0;
            detlow = 32;
            shigh = 0;
            dethigh = 8;
            xd = new int[12];
            xs = new int[12];
            k = 1;
            nbl = 0;
            nbh = 0;
            sh = 0;
            sph = 0;
            szh = 0;
        }

        /// <summary>
        /// Takes the new quantized low-band difference, adapts the two pole coefficients (al1, al2)
        /// and six zero coefficients (bl), shifts the histories, and returns the prediction for the
        /// next low-band sample. nexttwodata stores that result as slow.
        /// </summary>
        public int block4l(int dl)
        {
            int mark;
            int tn;
            int h, l;

            dlt[0] = dl;

            // The rebuilt signal and the partial signal use szl and _block4l_sl from the previous
            // call, so they must be computed before those fields are replaced at the end.
            rlt0 = _block4l_sl + dl;
            plt0 = dl + szl;

            // tsm3 : integer block
            #region integer
            sg0 = (plt0 >> 15);
            sg1 = (plt1 >> 15);
            sg2 = (plt2 >> 15);

            h = al1 << 2;
            if (h > 32767) h = 32767;
            else if (h < -32768) h = -32768;
            l = ((sg0 == sg1) ? -(h) : h);
            if (l > 32767) l = 32767;
            l = l >> 7;
            h = ((sg0 == sg2) ? 128 : -128) + l;
            l = al2 * 127 >> 7;

            // tsm3 : overflow control
            h = h + l;
            // al2 stays within ±12288. al1 is then limited to ±(15360 - al2), so the two poles
            // stay bounded together.
            if (h > 12288) h = 12288;
            else if (h < -12288) h = -12288;
            al2 = h;

            sg0 = (plt0 >> 15);
            sg1 = (plt1 >> 15);

            h = ((sg0 == sg1) ? 192 : -192);

            l = al1 * 255 >> 8;
            al1 = (h + l);

            l = 15360 - al2;

            // tsm3 : overflow control
            if (al1 > (15360 - al2))
                al1 = (15360 - al2);
            else if (al1 < (-15360 + al2))
                al1 = (-15360 + al2);
            #endregion

            #region integer
            // A zero difference leaves each zero coefficient merely decayed by 255/256. Otherwise
            // each coefficient gains 128 when the sign of its history entry matches the new
            // difference, and loses 128 when it does not.
            h = ((dl == 0) ? 0 : 128);
            sg0 = dl >> 15;

            // routine starts
            mark = 0;
            int m1, m2, m3;
            m1 = m2 = m3 = 0;

            sg[++m1] = dlt[++mark] >> 15;
            l = (sg[m1] == sg0) ? h : -h;
            bpl[++m3] = l + (bl[++m2] * 255 >> 8);
            sg[++m1] = dlt[++mark] >> 15;
            l = (sg[m1] == sg0) ? h : -h;
            bpl[++m3] = l + (bl[++m2] * 255 >> 8);
            sg[++m1] = dlt[++mark] >> 15;
            l = (sg[m1] == sg0) ? h : -h;
            bpl[++m3] = l + (bl[++m2] * 255 >> 8);
            sg[++m1] = dlt[++mark] >> 15;
            l = (sg[m1] == sg0) ? h : -h;
            bpl[++m3] = l + (bl[++m2] * 255 >> 8);
            sg[++m1] = dlt[++mark] >> 15;
            l = (sg[m1] == sg0) ? h : -h;
            bpl[++m3] = l + (bl[++m2] * 255 >> 8);
            sg[++m1] = dlt[++mark] >> 15;
            l = (sg[m1] == sg0) ? h : -h;
            bpl[++m3] = l + (bl[++m2] * 255 >> 8);


            // Shifts dlt[5..0] into dlt[6..1] from the top down, so no entry is overwritten before
            // it is copied, and commits the new coefficients. This must come after the coefficient
            // update, which reads the old history.
            mark = 6;
            tn = mark - 1;

            m2 = m3 = 0;
            dlt[mark--] = dlt[tn--];
            bl[++m2] = bpl[++m3];
            dlt[mark--] = dlt[tn--];
            bl[++m2] = bpl[++m3];
            dlt[mark--] = dlt[tn--];
            bl[++m2] = bpl[++m3];
            dlt[mark--] = dlt[tn--];
            bl[++m2] = bpl[++m3];
            dlt[mark--] = dlt[tn--];
            bl[++m2] = bpl[++m3];
            dlt[mark--] = dlt[tn--];
            bl[++m2] = bpl[++m3];
            #endregion

            rlt2 = rlt1;
            rlt1 = rlt0;
            plt2 = plt1;
            plt1 = plt0;

            // tsm3 : adaptive prediction
            #region integer
            h = al1 * rlt1 >> 14;
            l = al2 * rlt2 >> 14;
            spl = (h + l);

            m1 = 0; m2 = 0;
            szl = (bl[++m2] * dlt[++m1] >> 14);

            szl += (bl[++m2] * dlt[++m1] >> 14);

            szl += (bl[++m2] * dlt[++m1] >> 14);

            szl += (bl[++m2] * dlt[++m1] >> 14);

            szl += (bl[++m2] * dlt[++m1] >> 14);

            szl += (bl[++m2] * dlt[++m1] >> 14);


            _block4l_sl = spl + szl;
            #endregion

            return (_block4l_sl);
        }

        /// <summary>
        /// The high-band twin of block4l. It uses ah, bh, dh, ph and rh in place of the low-band
        /// state and returns the next high-band prediction, which nexttwodata stores as shigh.
        /// </summary>
        public int block4h(int d)
        {
            int di, ti;
            int h, l;
            int mark, dhi;
            int m1, m2; // for tsm 3 index control


            dh[0] = d;
            rh0 = sh + d;

            ph0 = d + (szh);

            sg0h = ph0 >> 15;
            sg1h = ph1 >> 15;
            sg2h = ph2 >> 15;

            h = ah1 << 2;

            if (h > 32767)
                h = 32767;
            else if (h < -32768)
                h = -32768;
            l = ((sg0h == sg1h) ? -h : h);
            if (l > 32767) l = 32767;
            l = l >> 7;

            h = ((sg0h == sg2h) ? 128 : -128) + l;
            l = ah2 * 127 >> 7;

            h = h + l;

            if (h > 12288)
                h = 12288;
            else if (h < -12288)
                h = -12288;

            ah2 = h;

            sg0h = ph0 >> 15;
            sg1h = ph1 >> 15;

            h = ((sg0h == sg1h) ? 192 : -192);

            l = ah1 * 255 >> 8;
            ah1 = h + l;

            l = 15360 - ah2;

            // Here l is 15360 - ah2, so -l equals the -15360 + ah2 bound used in block4l.
            if (ah1 > l)
                ah1 = l;
            else if (ah1 < -l)
                ah1 = -l;

            h = (d == 0) ? 0 : 128;
            sg0h = d >> 15;

            #region integer
            di = 0;

            m1 = m2 = dhi = 0;
            sgh[++m1] = dh[++di] >> 15;
            l = (sgh[m1] == sg0h) ? h : -h;
            bph[++dhi] = l + (bh[++m2] * 255 >> 8);
            sgh[++m1] = dh[++di] >> 15;
            l = (sgh[m1] == sg0h) ? h : -h;
            bph[++dhi] = l + (bh[++m2] * 255 >> 8);
            sgh[++m1] = dh[++di] >> 15;
            l = (sgh[m1] == sg0h) ? h : -h;
            bph[++dhi] = l + (bh[++m2] * 255 >> 8);
            sgh[++m1] = dh[++di] >> 15;
            l = (sgh[m1] == sg0h) ? h : -h;
            bph[++dhi] = l + (bh[++m2] * 255 >> 8);
            sgh[++m1] = dh[++di] >> 15;
            l = (sgh[m1] == sg0h) ? h : -h;
            bph[++dhi] = l + (bh[++m2] * 255 >> 8);
            sgh[++m1] = dh[++di] >> 15;
            l = (sgh[m1] == sg0h) ? h : -h;
            bph[++dhi] = l + (bh[++m2] * 255 >> 8);

            mark = 6;
            ti = mark - 1;

            m1 = m2 = 0;
            dh[mark--] = dh[ti--];
            bh[++m2] = bph[++m1];
            dh[mark--] = dh[ti--];
            bh[++m2] = bph[++m1];
            dh[mark--] = dh[ti--];
            bh[++m2] = bph[++m1];
            dh[mark--] = dh[ti--];
            bh[++m2] = bph[++m1];
            dh[mark--] = dh[ti--];
            bh[++m2] = bph[++m1];
            dh[mark--] = dh[ti--];
            bh[++m2] = bph[++m1];
            #endregion

            rh2h = rh1;
            rh1 = rh0;
            ph2 = ph1;
            ph1 = ph0;

            #region integer
            h = ah1 * rh1 >> 14;
            l = ah2 * rh2h >> 14;
            sph = h + l;

            m1 = m2 = 0;
            szh = bh[++m2] * dh[++m1] >> 14;
            szh += bh[++m2] * dh[++m1] >> 14;
            szh += bh[++m2] * dh[++m1] >> 14;
            szh += bh[++m2] * dh[++m1] >> 14;
            szh += bh[++m2] * dh[++m1] >> 14;
            szh += bh[++m2] * dh[++m1] >> 14;

            sh = sph + szh;
            #endregion

            return (sh);
        }

        /// <summary>
        /// Turns the current 6-bit low code (ilowr) and 2-bit high code (ihigh) into two PCM
        /// samples written at loopData.pcmoutputPos. It then reads the low byte of the same word
        /// when k has just turned negative, and calls itself once for it.
        /// </summary>
        private void nexttwodata(AdpcmLoopData loopData)
        {
            // tsm3 : computing quantized down sampling signal - low-passed  : LH part
            wd2 = qm6[ilowr];

            // The full 6-bit code, scaled by the step size, rebuilds the low sample rlow. Only the
            // upper 4 bits (ilowr >> 2) feed the predictor difference and the scale-factor update.
            wd2 = detlow * wd2 >> 15;

            rlow = slow + wd2;

            wd1 = ilowr >> 2;

            wd2 = qm4[wd1];

            dlowt = detlow * wd2 >> 15;

            wd2 = rl42[wd1];

            wd1 = nbl * 127 >> 7;
            // The log scale factor leaks by 127/128 per sample and moves by a table step, then is
            // clamped to 0..18432.
            nbl = wd1 + wl[wd2];

            /* Use Clipping */

            if (nbl < 0) nbl = 0;
            else if (nbl > 18432) nbl = 18432;


            // Splits nbl into a table index (bits 6 to 10) and a shift. For example, nbl = 2048
            // gives index 0 and shift 1, so the step is 2048 >> 7 = 16 and detlow = 64.
            wd1 = nbl >> 6 & 0x1f;
            wd2 = nbl >> 11;

            if ((8 - wd2) < 0)
                wd3 = ilb[wd1] << (wd2 - 8 & 0x001fffff);
            else
                wd3 = ilb[wd1] >> (8 - wd2);

            detlow = wd3 << 2;

            // tsm3 : computing the quantized signal of low-band residual
            slow = block4l(dlowt);

            /* tsm3 : computing the quantized signal of high-band residual */
            wd2 = qm2[ihigh];

            dhigh = dethigh * wd2 >> 15;

            rhigh = (dhigh + shigh);

            wd2 = rh2[ihigh];
            wd1 = nbh * 127 >> 7;
            // Same adaptation as the low band, with a clamp of 0..22528 and a shift base of 10
            // instead of 8.
            nbh = wd1 + wh[wd2];

            // tsm3 : upper Limiting
            if (nbh < 0) nbh = 0;
            else if (nbh > 22528) nbh = 22528;

            wd1 = nbh >> 6 & 0x1f;
            wd2 = nbh >> 11;

            if ((10 - wd2) < 0)
                wd3 = ilb[wd1] << (wd2 - 10 & 0x001fffff);
            else
                wd3 = ilb[wd1] >> (10 - wd2);

            dethigh = wd3 << 2;

            // tsm3 : compute high part of 2-band qd
            shigh = block4h(dhigh);


            // Shifts both 12-entry histories up by one from the top, so that index 0 is free for
            // the new difference and sum.
            xdPos = 11;
            xsPos = 11;
            xdPos_1 = 10;
            xsPos_1 = 10;

            xd[xdPos--] = xd[xdPos_1--];
            xs[xsPos--] = xs[xsPos_1--];
            xd[xdPos--] = xd[xdPos_1--];
            xs[xsPos--] = xs[xsPos_1--];
            xd[xdPos--] = xd[xdPos_1--];
            xs[xsPos--] = xs[xsPos_1--];
            xd[xdPos--] = xd[xdPos_1--];
            xs[xsPos--] = xs[xsPos_1--];
            xd[xdPos--] = xd[xdPos_1--];
            xs[xsPos--] = xs[xsPos_1--];
            xd[xdPos--] = xd[xdPos_1--];
            xs[xsPos--] = xs[xsPos_1--];
            xd[xdPos--] = xd[xdPos_1--];
            xs[xsPos--] = xs[xsPos_1--];
            xd[xdPos--] = xd[xdPos_1--];
            xs[xsPos--] = xs[xsPos_1--];
            xd[xdPos--] = xd[xdPos_1--];
            xs[xsPos--] = xs[xsPos_1--];
            xd[xdPos--] = xd[xdPos_1--];
            xs[xsPos--] = xs[xsPos_1--];
            xd[xdPos--] = xd[xdPos_1--];
            xs[xsPos--] = xs[xsPos_1--];

            xd[xdPos] = rlow - rhigh;
            xs[xsPos] = rlow + rhigh;

            // Convolves xd with the coefficient list. The second sample below convolves xs with
            // the same list reversed.
            xout1 = xd[xdPos++] * 3;
            xout1 += xd[xdPos++] * -11;
            xout1 += xd[xdPos++] * 12;
            xout1 += xd[xdPos++] * 32;
            xout1 += xd[xdPos++] * -210;
            xout1 += xd[xdPos++] * 951;
            xout1 += xd[xdPos++] * 3876;
            xout1 += xd[xdPos++] * -805;
            xout1 += xd[xdPos++] * 362;
            xout1 += xd[xdPos++] * -156;
            xout1 += xd[xdPos++] * 53;
            xout1 += xd[xdPos++] * -11;
            #region integer
            // Scaled down by 2^12, multiplied by 3, and stored as a little-endian 16-bit sample.
            // In the default unchecked context a % 256 and a >> 8 cast to byte keep the low and
            // high bytes even when a is negative, and any bits above 16 are dropped.
            var a = (xout1 >> 12) * 3;
            loopData.pcmoutput[loopData.pcmoutputPos * 2] = (byte)(a % 256);
            loopData.pcmoutput[loopData.pcmoutputPos * 2 + 1] = (byte)(a >> 8);
            loopData.pcmoutputPos++;

            xout1 = xs[xsPos++] * -11;
            xout1 += xs[xsPos++] * 53;
            xout1 += xs[xsPos++] * -156;
            xout1 += xs[xsPos++] * 362;
            xout1 += xs[xsPos++] * -805;
            xout1 += xs[xsPos++] * 3876;
            xout1 += xs[xsPos++] * 951;
            xout1 += xs[xsPos++] * -210;
            xout1 += xs[xsPos++] * 32;
            xout1 += xs[xsPos++] * 12;
            xout1 += xs[xsPos++] * -11;
            xout1 += xs[xsPos++] * 3;
            a = (xout1 >> 12) * 3;
            loopData.pcmoutput[loopData.pcmoutputPos * 2] = (byte)(a % 256);
            loopData.pcmoutput[loopData.pcmoutputPos * 2 + 1] = (byte)(a >> 8);
            loopData.pcmoutputPos++;
            #endregion

            j++;
            j++;

            // Because k starts at 1, the first call of each word makes it -1 and reads the low
            // byte, and the nested call sets it back to 1. So each word gives exactly two calls
            // and four samples.
            k = -k;

            if (k < 0)
            {
                // decdataPos still points at the word whose high byte Decode just used. This reads
                // the same word again, takes bits 2 to 7 and 0 to 1 of its low byte, and only then
                // moves to the next word.
                int i1 = 2 * loopData.decdataPos;
                loopData.actDecDataValue = loopData.decdata[i1+1] * 256 + loopData.decdata[i1];
                ilowr = loopData.actDecDataValue >> 2 & 0x3f;
                ihigh = loopData.actDecDataValue & 3;
                loopData.decdataPos++;
                nexttwodata(loopData);
            }
        }

        /// <summary>
        /// Decode a block of data (pcmOutput is filled with result of decoding)
        /// </summary>
        /// <param name="decData">data to be decoded</param>
        /// <param name="samplesRead">length of data</param>
        /// <param name="pcmOutput">decoded data</param>
        public void Decode(int[] decData, int samplesRead, byte[] pcmOutput)
        {
            var firstDec = (short)decData[0];
            var loopData = new AdpcmLoopData { decdata = decData, pcmoutput = pcmOutput };

            /* Main Decoding Loop */
            samplesRead = samplesRead << 2;
            for (j = 0; j < samplesRead;)
            {
                int i1 = 2 * loopData.decdataPos;
                // Each int in decData holds one byte, and a word is the pair at 2 * decdataPos,
                // low byte first. The loop also stops when the words run out.
                if (i1 >= loopData.decdata.Length)
                {
                    break;
                }
                loopData.actDecDataValue = loopData.decdata[i1 + 1] * 256 + loopData.decdata[i1];
                // The top 6 bits (bits 10 to 15) of the word form the low-band code, and bits 8
                // and 9 form the high-band code. Together they use the high byte of the word.
                ilowr = loopData.actDecDataValue >> 10; /* tsm : Not 8!! */
                ihigh = (loopData.actDecDataValue >> 8 & 0x3);
                nexttwodata(loopData);
            }
        }

        public int GetFullRawPcmLength(int rawAdpcmLength)
        {
            //each adpcm raw byte is converted to 4 bytes
            return rawAdpcmLength * 4;
        }

        /// <summary>
        /// Decode array of bytes
        /// </summary>
        /// <param name="data">array containing encoded data</param>
        /// <param name="size">the size of data</param>
        /// <returns>decoded data</returns>
        public byte[] DoDecode(int[] data, int size)
        {
            // Four output bytes per input byte, matching the four 16-bit samples that each
            // two-byte word produces. size / 2 is the word count that Decode expects.
            var pcmOutput = new byte[size * 4];
            Decode(data, size / 2, pcmOutput);
            return pcmOutput;
        }

        public int GetExpectedRawAdpcmLength(int first, int second, int third, int fourth)
        {
            // Builds a little-endian 32-bit value: bytes 0x10, 0x27, 0, 0 give 10000. A fourth
            // byte of 128 or more gives a negative result.
            return 0 + first + (second << 8) + (third << 16) + (fourth << 24);
        }
    }

    /// <summary>
    /// The cursor for one Decode call. decdata holds one byte per int, decdataPos counts the 16-bit
    /// words consumed, and pcmoutputPos counts the 16-bit samples written, so the byte index is
    /// pcmoutputPos * 2.
    /// </summary>
    public class AdpcmLoopData
    {
        public int[] decdata;
        public int decdataPos;
        public byte[] pcmoutput;
        public int pcmoutputPos;
        public int actDecDataValue;
    }
}
