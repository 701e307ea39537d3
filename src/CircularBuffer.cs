/// <summary>
/// Delegate taking a sender and the name of a changed property.
/// </summary>
public delegate void SROptionsPropertyChanged(object sender, string propertyName);
