namespace DanaToAmoozyar2.DalGuide
{
    /// <summary>The parents' job codes of the guidance-school Dana database.</summary>
    internal enum JobStatus
    {
        Employee = 1, LawyerType, Merchant, Kasebat, PublicJobs, MilitaryJobs, FarmerJob, Student,
        NearFarmer, Preachers, ArtistJob, Worker, NonMarkettedPersons, Clerk, HomeDar, Retired
    }
}
