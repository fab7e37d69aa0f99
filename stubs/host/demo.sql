-- A small demo data set for the stand-in database: tenants with a valid and an invalid SA ID,
-- a non-SA tenant, a corporate customer, an inactive customer and one without a cell number,
-- and bookings paid on time, paid late, part paid and not paid.
INSERT INTO Persons VALUES
 (1, 'T001', 'Thabo', 'Mokoena', '8001015009087', '', NULL, 0, '0115550101'),
 (2, 'T002', 'Jane', 'Smith', '9203150123083', '', NULL, 0, '0115550102'),
 (3, 'T003', 'Pierre', 'Dubois', '', 'P1234567', '1985-06-15', 1, ''),
 (4, 'C001', 'Acme', 'Holdings', '', '', NULL, 0, '0115550104'),
 (5, 'T004', 'Lerato', 'Khumalo', '7507225111084', '', NULL, 0, ''),
 (6, 'T005', 'Sipho', 'Ndlovu', '8808080234089', '', NULL, 0, '');
INSERT INTO CustomerDetails VALUES
 ('T001', 1, '0821234567', '0115550201', 'thabo@example.co.za', 0, 'PO Box 1', 'Rosebank', 'Johannesburg', 'Gauteng', '2196', 'TPN001'),
 ('T002', 2, '0832345678', '', 'jane@example.co.za', 0, '4 Oak Street', 'Gardens', 'Cape Town', 'Western Cape', '8001', ''),
 ('T003', 3, '0843456789', '', 'pierre@example.com', 0, '9 Rue Blanche', 'Sea Point', 'Cape Town', 'Western Cape', '8005', ''),
 ('C001', 4, '0114567890', '0114567891', 'accounts@acme.example', 0, 'PO Box 77', 'Sandton', 'Johannesburg', 'Gauteng', '2146', ''),
 ('T004', 5, '0725678901', '', '', 1, '12 Long Road', 'Hatfield', 'Pretoria', 'Gauteng', '0083', ''),
 ('T005', 6, '', '0315550106', '', 0, '3 Beach Road', 'Umhlanga', 'Durban', 'KwaZulu-Natal', '4320', '');
INSERT INTO CorporateCustomer VALUES ('C001');
INSERT INTO Item VALUES ('P01', 0), ('P02', 0), ('P03', 0), ('P04', 1), ('P05', 0), ('P06', 0);
INSERT INTO ItemDetailsProperty VALUES
 ('P01', 'Unit 1 Jacaranda Court', '10 Main Road', 'Rosebank', 'Gauteng', '2196'),
 ('P02', 'Unit 2 Jacaranda Court', '10 Main Road', 'Rosebank', 'Gauteng', '2196'),
 ('P03', '5 Kloof Street', 'Gardens', 'Cape Town', 'Western Cape', '8001'),
 ('P04', 'Office 4 Acme Park', '1 Rivonia Road', 'Sandton', '', '2146'),
 ('P05', '7 Church Street', 'Hatfield', 'Pretoria', 'Gauteng', '0083'),
 ('P06', '2 Marine Drive', 'Umhlanga', 'Durban', 'KwaZulu-Natal', '4320');
INSERT INTO Contracts VALUES
 (1, 'T001', '2026-01-01', NULL, 7),
 (2, 'T002', '2026-01-01', '2027-12-31', 1),
 (3, 'T003', '2026-02-01', NULL, 21),
 (4, 'C001', '2025-03-01', '2026-02-28', 1),
 (5, 'T004', '2026-01-01', NULL, 7),
 (6, 'T005', '2026-01-01', NULL, 31);
-- 1001: two receipts, the last on the 8th: due the 7th, with two days' grace the 9th: POT.
-- 1003: due the 21st, a public holiday, so the 22nd, with grace the 24th, paid then: POT.
-- 1004: due 23 April with grace, paid on the 30th: PL. 1005: part paid: PP. 1002: DNP.
INSERT INTO Bookings VALUES
 (1001, 'T001', 'Thabo Mokoena', 'P01', 1, 5000, '2026-03-01', '2026-03-31', 'INV1001', 1, 'Open'),
 (1002, 'T001', 'Thabo Mokoena', 'P01', 1, 5000, '2026-04-01', '2026-04-30', 'INV1002', 1, 'Open'),
 (1003, 'T003', 'Pierre Dubois', 'P03', 3, 4000, '2026-03-01', '2026-03-31', 'INV1003', 1, 'Open'),
 (1004, 'T003', 'Pierre Dubois', 'P03', 3, 4000, '2026-04-01', '2026-04-30', 'INV1004', 1, 'Open'),
 (1005, 'C001', 'Acme Holdings', 'P04', 4, 3000, '2026-03-10', '2026-04-09', 'INV1005', 1, 'Open'),
 (1006, 'T002', 'Jane Smith', 'P02', 2, 4500, '2026-03-01', '2026-03-31', 'INV1006', 1, 'Open'),
 (1007, 'T004', 'Lerato Khumalo', 'P05', 5, 3500, '2026-03-01', '2026-03-31', 'INV1007', 1, 'Open'),
 (1008, 'T005', 'Sipho Ndlovu', 'P06', 6, 3800, '2026-04-01', '2026-04-30', 'INV1008', 1, 'Open');
INSERT INTO TransactionHeader VALUES
 (1, '2026-03-05', '2026-03-05 09:00:00'), (2, '2026-03-08', '2026-03-08 09:00:00'),
 (3, '2026-03-24', '2026-03-24 09:00:00'), (4, '2026-04-30', '2026-04-30 09:00:00'),
 (5, '2026-03-12', '2026-03-12 09:00:00'), (6, '2026-03-01', '2026-03-01 09:00:00'),
 (7, '2026-04-03', '2026-04-03 09:00:00');
INSERT INTO BookingReceiptMatch VALUES
 (1001, 1, 2000), (1001, 2, 3000), (1003, 3, 4000), (1004, 4, 4000), (1005, 5, 1000), (1006, 6, 4500), (1008, 7, 3800);
INSERT INTO ReservationAdditionalCosts VALUES (1005, 250);
INSERT INTO PublicHolidays VALUES ('2026-03-21'), ('2026-04-27');
INSERT INTO ZalvoviaParameters VALUES ('GracePeriodDays', '2');
