#!/usr/bin/env python3
# Stand-in for SQL Server, not the real one: listens on 127.0.0.1:1433 and speaks only the part of
# TDS that bal/BalExe's stored procedure calls use. Every login is accepted. It does the work of the
# OnlineUser database's procedures (src/OnlineUser/OnlineUser.sql) on visits.txt beside it, one
# visit a line: date (yyyy-mm-dd) and ip. Any other procedure gets SQL Server's error 2812.
import datetime, os, socketserver, struct

VISITS = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'visits.txt')


def done(token, status=0, count=0):
    return struct.pack('<BHHQ', token, status, 0, count)


def prelogin(data):
    # VERSION (6 bytes) and ENCRYPTION = 0x02, not supported: nothing is encrypted.
    return b'\x00\x00\x0b\x00\x06\x01\x00\x11\x00\x01\xff' + b'\x0f\x00\x00\x00\x00\x00' + b'\x02'


def login(data):
    name = 'OnlineUser stand-in'.encode('utf-16-le')
    ack = b'\x01\x74\x00\x00\x04' + bytes([len(name) // 2]) + name + b'\x0f\x00\x00\x00'
    collation = b'\x07\x05\x09\x04\xd0\x00\x34\x00'
    return (b'\xad' + struct.pack('<H', len(ack)) + ack + b'\xe3' + struct.pack('<H', len(collation))
            + collation + done(0xfd))


def count(day=None):
    with open(VISITS, 'a+', encoding='utf-8') as f:
        f.seek(0)
        days = [line.split()[0] for line in f if line.strip()]
    n = len(days) if day is None else days.count(day.isoformat())
    meta = b'\x81\x01\x00' + b'\x00' * 4 + b'\x01\x00\x26\x04\x00'  # one nullable INTN column
    return meta + b'\xd1\x04' + struct.pack('<i', n) + done(0xfe, 0x10, 1)


def rpc(data):
    pos = struct.unpack_from('<I', data)[0]
    length = struct.unpack_from('<H', data, pos)[0]
    proc = data[pos + 2:pos + 2 + 2 * length].decode('utf-16-le')
    pos += 2 + 2 * length + 2
    params = {}
    while pos < len(data):
        length = data[pos]
        name = data[pos + 1:pos + 1 + 2 * length].decode('utf-16-le')
        pos += 1 + 2 * length + 2  # status byte and type byte (NVARCHAR 0xE7)
        size = struct.unpack_from('<H', data, pos + 7)[0]
        params[name] = data[pos + 9:pos + 9 + size].decode('utf-16-le')
        pos += 9 + size
    today = datetime.date.today()
    if proc == 'onlineuser':
        with open(VISITS, 'a', encoding='utf-8') as f:
            f.write('%s %s\n' % (today.isoformat(), params['@ip']))
        return done(0xfe)
    if proc == 'selectomnlineuseer':
        return count(today)
    if proc == 'yesterdayonline':
        return count(today - datetime.timedelta(days=1))
    if proc == 'viweall':
        return count()
    text = ("Could not find stored procedure '%s'." % proc).encode('utf-16-le')
    error = struct.pack('<IBBH', 2812, 62, 16, len(text) // 2) + text + b'\x00\x00' + struct.pack('<I', 1)
    return b'\xaa' + struct.pack('<H', len(error)) + error + done(0xfe, 0x02)


class Connection(socketserver.StreamRequestHandler):
    def handle(self):
        data = b''
        while True:
            head = self.rfile.read(8)
            if len(head) < 8:
                return
            kind, status, length = struct.unpack('>BBH', head[:4])
            data += self.rfile.read(length - 8)
            if status & 1:
                reply = {0x12: prelogin, 0x10: login, 0x03: rpc}[kind](data)
                self.wfile.write(struct.pack('>BBHHBB', 4, 1, len(reply) + 8, 0, 1, 0) + reply)
                data = b''


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Connection).serve_forever()
