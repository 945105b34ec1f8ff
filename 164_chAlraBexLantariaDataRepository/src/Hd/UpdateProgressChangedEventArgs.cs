/*
 * Carries an updater's current and total step counts; the worker maps a total of zero to no
 * progress.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class UpdateProgressChangedEventArgs : EventArgs
    {
        public int CurrentStep { get; private set; }

        public int TotalSteps { get; private set; }

        public UpdateProgressChangedEventArgs(int currentStep, int totalSteps)
        {
            CurrentStep = currentStep;
            TotalSteps = totalSteps;
        }
    }
}
