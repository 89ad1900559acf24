namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Optional fields of a scan record. The scan record schema lists the ones a file holds, in
    /// the order they follow the required fields.
    /// </summary>
    internal enum ScanRecordField
    {
        CycleNumber,
        Status,
        IonMode,
        IonPolarity,
        Fragmentor,
        CollisionEnergy,
        MzOfInterest,
        AbundanceLimit,
        SamplingPeriod,
        MeasuredMassRangeMin,
        MeasuredMassRangeMax,
        Threshold,
        ChargeState,
        FragmentationMode,
        IsFragmentorDynamic,
        IsCollisionEnergyDynamic,
        MassCalOffset,
        ActualsOffset,
        NumOfActualsPerScan
    }
}
