using com.elmeren.utilities;

// The version shown to the user; it matches the database version the schema creates.
[assembly: DisplayVersion("4.9.8")]
