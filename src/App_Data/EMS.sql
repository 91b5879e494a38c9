CREATE TABLE FlexiReImbursement (OfficeCode VARCHAR(20), OfficeName VARCHAR(100), EmployeeCode VARCHAR(20),
  EmployeeName VARCHAR(100), Designation VARCHAR(100), ClaimDate DATE, ReImbursementType VARCHAR(50),
  Description VARCHAR(200), ClaimAmount DECIMAL(18, 2), ApprovedAmount DECIMAL(18, 2), Status VARCHAR(20),
  FilePath VARCHAR(260));
