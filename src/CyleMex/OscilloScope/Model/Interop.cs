namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// The settling-time calculation of the cursor statistics.
    /// </summary>
    public static class Interop
    {
        /// <summary>
        /// Gives the in-position time in samples: from the first sample whose velocity is 0 to the
        /// first sample from which every error to the end of the span stays within inpPosition.
        /// </summary>
        /// <param name="velocities">The velocities of the span.</param>
        /// <param name="errors">The position errors of the span, as magnitudes.</param>
        /// <param name="inpPosition">The in-position band.</param>
        /// <param name="size">The number of samples in the span.</param>
        /// <returns>The time in samples; -1 when the velocity never reaches 0 or the error does not stay within the band.</returns>
        public static int CalculateINPTime(int[] velocities, int[] errors, uint inpPosition, int size)
        {
            int stop = -1;
            for (int i = 0; i < size; i++)
            {
                if (velocities[i] == 0)
                {
                    stop = i;
                    break;
                }
            }

            // The in-position sample follows the last error outside the band.
            int inPosition = size;
            while (inPosition > 0 && errors[inPosition - 1] <= inpPosition)
            {
                inPosition--;
            }

            if (stop < 0 || inPosition == size)
            {
                return -1;
            }
            return inPosition > stop ? inPosition - stop : 0;
        }
    }
}
